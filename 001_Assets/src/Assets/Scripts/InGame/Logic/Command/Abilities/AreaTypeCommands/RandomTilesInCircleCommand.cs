/*
 * Picks random tiles within a circle around the target through the tile manager, limited by
 * maxTiles. The first non-empty pick is kept, so later PeekGizmo calls show the same tiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomTilesInCircleCommand : AreaCommand
{
    private int maxTiles;
    /// <summary>
    /// Starts empty; an empty list is how the command knows no pick has been made yet.
    /// </summary>
    private List<TileBehaviour> tilesSelectedToAttack=new List<TileBehaviour>();


    public RandomTilesInCircleCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, int _maxTiles) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        maxTiles = _maxTiles;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // A count of 0 means nothing has been chosen yet. If the tile manager returns an empty
        // list, the next call retries and makes a new random pick.
        if(tilesSelectedToAttack.Count == 0)
        {
            tilesSelectedToAttack = attacker.currentLevelReferences.currentTileManager.myEntity.CalculateRandomTilesInCircle(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile, maxTiles);
            return tilesSelectedToAttack;
        }
        else
        {
            return tilesSelectedToAttack;
        }
    }
}
