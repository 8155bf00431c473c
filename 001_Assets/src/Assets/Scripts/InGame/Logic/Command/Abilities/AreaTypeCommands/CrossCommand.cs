/*
 * Gets four straight lines of tiles out from the tile at tilePosition through the tile manager's
 * CalculateFourTileLines. Radius, the obstacle-stop and water flags, and the filter flags are
 * passed in that method's parameter order.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrossCommand : AreaCommand
{
    private bool shouldStopIfObstacle;
    private bool shouldIgnoreWater;
    private bool ifIsStoppingOnObstacleShouldIncludeLastTile;

    /// <summary>
    /// Defaults are: water not ignored, obstacles excluded, attackable things included, start tile
    /// excluded, and the last tile kept when a line stops on an obstacle.
    /// </summary>
    public CrossCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldStopIfObstacle, bool _shouldIgnoreWater = false, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = true, bool _shouldIncludeInitialTile = false, bool _ifIsStoppingOnObstacleShouldIncludeLastTile = true) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        shouldStopIfObstacle = _shouldStopIfObstacle;
        shouldIgnoreWater = _shouldIgnoreWater;
        ifIsStoppingOnObstacleShouldIncludeLastTile = _ifIsStoppingOnObstacleShouldIncludeLastTile;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateFourTileLines(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius, shouldStopIfObstacle, shouldIgnoreWater, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile, ifIsStoppingOnObstacleShouldIncludeLastTile);
    }
}
