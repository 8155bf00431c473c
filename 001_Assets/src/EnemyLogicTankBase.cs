/*
 * Enemy AI that targets mechas and objectives but never other enemies. NewInstance returns a new
 * instance with the same targeting flags.
 */
using Characters;
using Modules;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicTankBase : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;

    public EnemyLogicTankBase() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }
    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicTankBase();
    }
}
