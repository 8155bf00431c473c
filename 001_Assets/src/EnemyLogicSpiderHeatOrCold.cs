/*
 * Spider AI that targets mechas and objectives but not other enemies. Apart from those flags and
 * NewInstance, it keeps every base behaviour.
 */
using Characters;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicSpiderHeatOrCold : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;
    private const int OFFSET_FROM_TARGET = 1; 

    public EnemyLogicSpiderHeatOrCold() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicSpiderHeatOrCold();
    }
}
