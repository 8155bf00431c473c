/*
 * Highlights tiles as damaged only while an attack is previewed: Preview turns the damage feedback
 * on for each tile, Revert turns it off, and Execute does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

// Command to paint tiles to preview an attack
public class PaintTilesToPreviewAttackCommand : Command
{
    public List<TileBehaviour> tilesToPaint;

    public PaintTilesToPreviewAttackCommand(float _executeTime, List<TileBehaviour> _tilesToPaint)
        : base(_executeTime)
    {
        // Copied so Preview and Revert act on the same tiles even if the caller's list changes.
        tilesToPaint = new List<TileBehaviour>(_tilesToPaint);
    }

    public override void Execute()
    {
    }

    public override void Preview()
    {
        // Paint tiles
        for (int i = 0; i < tilesToPaint.Count; i++)
        {
            tilesToPaint[i].SetTileStateFeedbackDamage(true, false);
        }
    }

    public override void Revert()
    {
        // Paint tiles
        for (int i = 0; i < tilesToPaint.Count; i++)
        {
            tilesToPaint[i].SetTileStateFeedbackDamage(false, false);
        }
    }
}
