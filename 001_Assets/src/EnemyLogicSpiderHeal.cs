/*
 * Healer AI that targets only fellow enemies. It collects the tiles of other active enemies whose
 * previewed health is below maximum, and rates each one by the percentage of health it has left.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicSpiderHeal : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = true;
    private const bool SHOULD_TARGET_MECHAS = false;
    private const bool SHOULD_TARGET_OBJECTIVES = false;

    public EnemyLogicSpiderHeal() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }

    protected override List<TileBehaviour> GetObjectiveTiles(EnemyBehaviour enemy)
    {
        var list = new List<TileBehaviour>();

        List<IDamageable> damageableObjs = new List<IDamageable>(enemy.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel);

        for (int i = 0; i < damageableObjs.Count; i++)
        {
            // Skips the healer itself and any enemy whose previewed health already reaches its
            // maximum, so only damaged allies are listed.
            if (damageableObjs[i] != enemy && !(damageableObjs[i].GetHealthPreview() >= damageableObjs[i].GetMaxHealth()))
            {
                list.Add(damageableObjs[i].GetTileBehaviour());
            }
        }
        return list;
    }

    protected override int GetLifePoints(IDamageable _objBehaviour, EnemyBehaviour _myself)
    {
        // Integer percentage of health left: a preview of 4 against a maximum of 10 gives 400 / 10
        // = 40.
        return (_objBehaviour.GetHealthPreview() * 100) / _objBehaviour.GetMaxHealth();
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicSpiderHeal();
    }
}
