/*
 * Builds a cone of tiles from the attacker's current tile toward the tile at tilePosition by
 * delegating to the tile manager's CalculateTilesInCone.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConeCommand : AreaCommand
{
    public ConeCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile = false) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // The origin is read from the character's stored current tile on each call, so the cone
        // starts wherever the character stands when PeekGizmo runs. The initial tile is excluded
        // by default.
        TileBehaviour originTile = attacker.MyCharacterEntity.currentCharacterInfo.currentTile;
        TileBehaviour endTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition);
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInCone(originTile, endTile, radius,shouldIncludeObstacles,shouldIncludeAttackableThings, shouldIncludeInitialTile);
    }
}
