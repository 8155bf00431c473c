/*
 * Selects tiles around the tile at tilePosition, split by even or odd cells. The work is delegated
 * to the tile manager's CalculateTilesOnlyInEvenOrOdds, and the result is recomputed on every
 * PeekGizmo call.
 */
using System.Collections.Generic;
using UnityEngine;

public class CalculateTilesOnlyInEvenOrOddsCommand : AreaCommand
{
    /// <summary>
    /// Forwarded unchanged to CalculateTilesOnlyInEvenOrOdds as its parity choice, between radius
    /// and the obstacle flag.
    /// </summary>
    private bool isPair;

    public CalculateTilesOnlyInEvenOrOddsCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _isPair, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        isPair = _isPair;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesOnlyInEvenOrOdds(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius,isPair,shouldIncludeObstacles,shouldIncludeAttackableThings,shouldIncludeInitialTile);
    }
}
