/*
 * Scorpion AI that targets mechas and objectives but not enemies. It keeps every other base
 * behaviour, and NewInstance returns a fresh EnemyLogicScorpionBase.
 */
using Characters;
using UnityEngine;
using DG.Tweening;
using Characters.Enemies;

public class EnemyLogicScorpionBase : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;

    public EnemyLogicScorpionBase() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicScorpionBase();
    }
}
