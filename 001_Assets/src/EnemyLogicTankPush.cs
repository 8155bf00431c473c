/*
 * Tank variant that moves through the shared in-line routine so its weapon lines up with the
 * target.
 */
using Characters;
using Characters.Enemies;

public class EnemyLogicTankPush : EnemyLogicTankBase
{
    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicTankPush();
    }

    public override void Move(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        GenericFunctionalityAI.MoveWithWeaponInLine(_enEntity, _enBehaviour, _isBossToRemoveApWithMovement);
    }
}
