/*
 * Moving step of the enemy AI, state id 2. It marks the enemy as moved before starting the move,
 * so `EnemyAttackingState` will not choose to move again. The behaviour's `OnEndMoveState` then
 * returns to attacking.
 */
using Characters;

namespace Characters.Enemies
{
    public class EnemyMovingToTargetState : CompoState
    {
        EnemyBehaviour myEnemyBehaviour;

        public EnemyMovingToTargetState(int id, EnemyBehaviour newEnemyBehaviour) : base(id)
        {
            myID = id;
            myEnemyBehaviour = newEnemyBehaviour;
        }

        public override void Execute()
        {
            myEnemyBehaviour.myEnemyEntity.haveIMovedThisTurn = true;
            myEnemyBehaviour.Move();
        }

        public override CompoState TryChange(CompoState newState)
        {
            return newState;
        }
    }
}
