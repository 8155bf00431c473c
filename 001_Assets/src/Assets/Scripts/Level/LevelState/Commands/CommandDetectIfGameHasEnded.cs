/*
 * Queued command that makes the level manager check its end conditions when it runs. Reverting it
 * does nothing.
 */
using UnityEngine;

public class CommandDetectIfGameHasEnded : Command
{
    LevelManager currentLevelManager;

    public CommandDetectIfGameHasEnded(LevelManager _currentLevelManager) : base(0)
    {
        currentLevelManager = _currentLevelManager;
    }

    public override void Execute()
    {
        currentLevelManager.DetectIfGameHasEnded();
    }

    public override void Revert()
    {

    }
}
