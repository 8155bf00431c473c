/*
 * On execution, sets or clears the damage feedback on a fixed set of tiles, as chosen by the
 * constructor flag; Revert does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

// Command to paint tiles when they are going to be attacked
public class PaintTilesToAttackEnemiesCommand: Command
{
    public List<TileBehaviour> tilesToPaint;
    bool isPainting;

    public PaintTilesToAttackEnemiesCommand(float _executeTime, List<TileBehaviour> _tilesToPaint, bool paintTiles = false)
        : base(_executeTime)
    {
        // A copy, so later edits to the caller's list do not change which tiles are painted.
        tilesToPaint = new List<TileBehaviour>(_tilesToPaint);
        isPainting = paintTiles;
    }

    public override void Execute()
    {
        for (int i = 0; i < tilesToPaint.Count; i++)
        {
            tilesToPaint[i].SetTileStateFeedbackDamage(isPainting, false);
        }
    }

    public override void Revert()
    {
    }
}
