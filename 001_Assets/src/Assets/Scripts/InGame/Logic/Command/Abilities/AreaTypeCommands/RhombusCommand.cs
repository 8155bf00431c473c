/*
 * Selects a rhombus of tiles around the tile at tilePosition through the tile manager's
 * CalculateTilesInRhombus. With shouldBeOnlyBorder set, only the border is selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class RhombusCommand : AreaCommand
{
    private bool shouldBeOnlyBorder;

    /// <summary>
    /// The defaults give a full rhombus that excludes obstacles and the centre tile but includes
    /// attackable things.
    /// </summary>
    public RhombusCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldBeOnlyBorder = false, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = true, bool _shouldIncludeInitialTile = false) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        shouldBeOnlyBorder = _shouldBeOnlyBorder;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        return attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInRhombus(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius,shouldBeOnlyBorder,shouldIncludeObstacles,shouldIncludeAttackableThings,shouldIncludeInitialTile);
    }
}
