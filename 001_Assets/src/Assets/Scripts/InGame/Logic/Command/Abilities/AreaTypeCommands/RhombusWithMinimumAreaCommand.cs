/*
 * Selects a rhombus around the tile at tilePosition, bounded by both radius and minRange, through
 * CalculateTilesInRhombusWithMinimumRange. It is recomputed on every PeekGizmo call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RhombusWithMinimumAreaCommand : AreaCommand
{
    private int minRange;

    public RhombusWithMinimumAreaCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, int _minRange, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = true, bool _shouldIncludeInitialTile = false) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        minRange = _minRange;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // minRange goes right after radius, matching the called method's parameter order. The
        // defaults match RhombusCommand.
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInRhombusWithMinimumRange(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius,minRange, shouldIncludeObstacles,shouldIncludeAttackableThings,shouldIncludeInitialTile);
    }
}
