/*
 * Gets four wide lines from the tile at tilePosition through CalculateFourWideTileLines, using
 * radius and rangeHor as its two ranges. Tiles that appear more than once in the result are then
 * removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class WideCrossCommand : AreaCommand
{
    private bool shouldStopIfObstacle;
    private bool shouldIgnoreWater;
    private bool ifIsStoppingOnObstacleShouldIncludeLastTile;
    private TileManagerEntity.Directions direction;
    // 2 Lines (+remaining 2 lines) hacen como un tile in radious pero con line
    private int rangeHor;

    public WideCrossCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, int _radiusHorizontal, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        shouldStopIfObstacle = _shouldStopIfObstacle;
        shouldIgnoreWater = _shouldIgnoreWater;
        ifIsStoppingOnObstacleShouldIncludeLastTile = _ifIsStoppingOnObstacleShouldIncludeLastTile;
        rangeHor = _radiusHorizontal;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // Passing the result through a HashSet drops tiles that the overlapping lines share. The
        // final order follows the set's enumeration, not the order the tile manager produced.
        return new List<TileBehaviour>(new HashSet<TileBehaviour>(attacker.currentLevelReferences.currentTileManager.myEntity.CalculateFourWideTileLines(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius,rangeHor, shouldStopIfObstacle, shouldIgnoreWater, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile, ifIsStoppingOnObstacleShouldIncludeLastTile)));
    }
}
