/*
 * Jet AI that targets mechas and objectives. It weighs a target by counting characters in its
 * weapon's effect area there, and moves so its weapon lines up in line.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicJetBase : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;

    public EnemyLogicJetBase() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }

    /// <summary>
    /// Any character counts, whatever its side: an area of four tiles with one occupied gives 1.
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
    /// Passes the boss flag straight to the shared in-line movement.
    /// </summary>
    public override void Move(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        GenericFunctionalityAI.MoveWithWeaponInLine(_enEntity, _enBehaviour, _isBossToRemoveApWithMovement);
    }
    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicJetBase();
    }
}
