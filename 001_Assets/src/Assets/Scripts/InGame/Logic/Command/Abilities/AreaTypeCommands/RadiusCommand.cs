/*
 * Selects the filled circle of tiles within radius of the tile at tilePosition through the tile
 * manager's CalculateTilesInCircleWithInterior.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadiusCommand : AreaCommand
{
    /// <summary>
    /// The defaults exclude obstacles and the centre tile and include attackable things. With them,
    /// a caller can pass only time, attacker, position and radius.
    /// </summary>
    public RadiusCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = true, bool _shouldIncludeInitialTile = false) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInCircleWithInterior(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile);
    }
}
