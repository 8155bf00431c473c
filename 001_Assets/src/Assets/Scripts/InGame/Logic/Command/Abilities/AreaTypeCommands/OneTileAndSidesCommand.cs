/*
 * Delegates to CalculateOneTileAndSidesIncludingImperfectDiagonals. It passes the tile at
 * tilePosition, the attacker's current tile and the three filter flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class OneTileAndSidesCommand : AreaCommand
{
    /// <summary>
    /// Radius is fixed at 0 and is not used by PeekGizmo. Unlike OneTileAndBehindCommand, the
    /// initial tile is included by default.
    /// </summary>
    public OneTileAndSidesCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile = true) : base(_executeTime, _attacker, _tilePosition, 0, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateOneTileAndSidesIncludingImperfectDiagonals(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), attacker.MyCharacterEntity.currentCharacterInfo.currentTile, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile);
    }
}
