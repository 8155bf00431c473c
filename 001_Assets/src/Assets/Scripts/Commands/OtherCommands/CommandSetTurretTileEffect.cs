/*
 * Builds a player turret after removing the attacker's previous one. For each given tile an
 * enemy-behaviour object is instantiated under the tile manager, initialised as a player turret at
 * that tile, registered in the enemy control's active player turrets and stored as the attacker's
 * turret. Revert does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters.Enemies;

/*
 * Command to constrcut or destroy a turret tile effect
 * */
public class SetTurretTileEffect : Command
{
    private List<TileBehaviour> tilesToApplyEffect;
    private Characters.CharacterBehaviour attacker;

    public SetTurretTileEffect(float _executeTime, List<TileBehaviour> _tilesToApplyEffect, Characters.CharacterBehaviour _attacker)
        : base(_executeTime)
    {
        tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
        attacker = _attacker;
    }

    public override void Execute()
    {
        //Destroy a previous build
        if (attacker.instantiatedTurret != null)
        {
            attacker.instantiatedTurret.KillCharacter(null);
        }

        //Build the tile
        for (int i = 0; i < tilesToApplyEffect.Count; i++)
        {
            EnemyBehaviour enemyBehaviour = GameObject.Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation("T"), attacker.currentLevelReferences.currentTileManager.transform).GetComponent<EnemyBehaviour>();
            enemyBehaviour.Init(new Characters.PlayerTurretEntity(), attacker.currentLevelReferences, tilesToApplyEffect[i].myEntity.GetTileCoordinates());
            attacker.currentLevelReferences.currentEnemyControl.MyEntity.activePlayerTurretsInLevel.Add(enemyBehaviour);
            // With several tiles, only the last turret built stays in instantiatedTurret, so only
            // that one is killed by the next execution.
            attacker.instantiatedTurret = enemyBehaviour;
        }
    }

    public override void Revert()
    {

    }
}
