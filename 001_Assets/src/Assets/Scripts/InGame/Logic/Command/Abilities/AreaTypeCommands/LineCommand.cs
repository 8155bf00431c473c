/*
 * Traces a line of tiles from the attacker's tile toward the tile at tilePosition through the tile
 * manager's CalculateTilesInLine. Radius, the obstacle-stop and water flags, and the filter flags
 * are forwarded to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineCommand : AreaCommand
{
    private bool shouldStopIfObstacle;
    private bool shouldIgnoreWater;
    private bool ifIsStoppingOnObstacleShouldIncludeLastTile;

    /// <summary>
    /// Unlike CrossCommand, the last-tile-on-obstacle flag defaults to false here.
    /// </summary>
    public LineCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile = false) : base(_executeTime, _attacker, _tilePosition, _radius,  _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        shouldStopIfObstacle = _shouldStopIfObstacle;
        shouldIgnoreWater = _shouldIgnoreWater;
        ifIsStoppingOnObstacleShouldIncludeLastTile = _ifIsStoppingOnObstacleShouldIncludeLastTile;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // The start tile is looked up from the character's position on each call, not from its
        // stored tile, so it follows where the character currently is.
        TileBehaviour targetTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition());
        TileBehaviour endTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition);
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInLine(targetTile, endTile, radius, shouldStopIfObstacle, shouldIgnoreWater, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile, ifIsStoppingOnObstacleShouldIncludeLastTile);
    }
}
