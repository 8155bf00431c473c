/*
 * Kamikaze jet built on the jet base. It rates targets by the share of health they have lost.
 */
using Characters;
using Characters.Enemies;
using System.Collections.Generic;
using UnityEngine;

public class EnemyLogicJetKamikaze : EnemyLogicJetBase
{
    /// <summary>
    /// Same count of occupied effect-area tiles as the jet base.
    /// </summary>
    protected override int GetCharactersForWeight(IDamageable _myObjective, EnemyBehaviour _myself)
    {
        int charactersInPath = 0;

        List<TileBehaviour> chargeArea = new List<TileBehaviour>();
        chargeArea = _myself.GetActiveModuleTilesEffectPosition(_myObjective.GetTileBehaviour());

        for (int i = 0; i < chargeArea.Count; i++)
        {
            if (chargeArea[i].myEntity.CharacterInTile != null)
            {
                charactersInPath++;
            }
        }

        return charactersInPath;
    }
    /// <summary>
    /// Integer percentage of health missing: a maximum of 10 with a preview of 4 gives (6 * 100) /
    /// 10 = 60, so more damaged targets return larger values.
    /// </summary>
    protected override int GetLifePoints(IDamageable _objBehaviour, EnemyBehaviour _myself)
    {
        return ((_objBehaviour.GetMaxHealth() - _objBehaviour.GetHealthPreview()) * 100) / _objBehaviour.GetMaxHealth();
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicJetKamikaze();
    }
}
