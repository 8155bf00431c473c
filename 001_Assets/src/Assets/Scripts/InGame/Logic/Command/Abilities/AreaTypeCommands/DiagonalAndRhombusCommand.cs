/*
 * Combines diagonal lines from the target tile with a rhombus around the same tile into one list.
 * Diagonal tiles come first, then each rhombus tile not already among them. The diagonals use
 * radius and the rhombus uses rhombusRadius. Both calls share the obstacle, attackable and
 * initial-tile flags, but only the diagonals take the stop, water and last-tile flags.
 */
using System.Collections.Generic;
using UnityEngine;


public class DiagonalAndRhombusCommand : AreaCommand
{
    private int rhombusRadius;
    private bool shouldStopIfObstacle;
    private bool shouldDiagonalIgnoreWater;
    private bool shouldBeOnlyBorder;
    private bool ifIsStoppingOnObstacleShouldIncludeLastTile;

    public DiagonalAndRhombusCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, int _rhombusRadius, bool _shouldStopIfObstacle, bool _shouldDiagonalIgnoreWater, bool _shouldBeOnlyBorder, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile) : base(_executeTime, _attacker, _tilePosition, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile)
    {
        rhombusRadius = _rhombusRadius;
        shouldStopIfObstacle = _shouldStopIfObstacle;
        shouldDiagonalIgnoreWater = _shouldDiagonalIgnoreWater;
        shouldBeOnlyBorder = _shouldBeOnlyBorder;
        ifIsStoppingOnObstacleShouldIncludeLastTile = _ifIsStoppingOnObstacleShouldIncludeLastTile;
    }

    public override List<TileBehaviour> PeekGizmo()
    {
        // The diagonal result is copied into a new list, so appending rhombus tiles below does not
        // alter the list the tile manager returned.
        List<TileBehaviour> diagonalsTilesToAttack = new List<TileBehaviour>(attacker.currentLevelReferences.currentTileManager.myEntity.CalcuteFourTileDiagonals(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), radius, shouldStopIfObstacle, shouldDiagonalIgnoreWater, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile, ifIsStoppingOnObstacleShouldIncludeLastTile));
        List<TileBehaviour> rhombusTilesToAttack = attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInRhombus(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tilePosition), rhombusRadius, shouldBeOnlyBorder, shouldIncludeObstacles, shouldIncludeAttackableThings, shouldIncludeInitialTile);
        // Holds only the diagonal tiles, for constant-time membership checks. It is not updated
        // while rhombus tiles are appended, so rhombus tiles are filtered against the diagonals
        // only.
        HashSet<TileBehaviour> rhombusTileSet = new HashSet<TileBehaviour>();
        for (int i = 0; i < diagonalsTilesToAttack.Count; i++)
        {
            rhombusTileSet.Add(diagonalsTilesToAttack[i]); 
        }
        // Example: diagonals [A, B, C] and rhombus [B, D] give [A, B, C, D], because B is skipped.
        for(int i=0;i<rhombusTilesToAttack.Count;i++)
        {
            if (!rhombusTileSet.Contains(rhombusTilesToAttack[i]))
            {
                diagonalsTilesToAttack.Add(rhombusTilesToAttack[i]);
            }
        }
        return diagonalsTilesToAttack;
    }
}
