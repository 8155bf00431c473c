/*
 * Command that makes the level manager show its end-game panel when executed; reverting it does
 * nothing.
 */
using UnityEngine;

public class ShowEndGamePanelCommand : Command
{
    private LevelManager levelManager;
    public ShowEndGamePanelCommand(int _executeTime, LevelManager _levelManager) : base(_executeTime)
    {
        levelManager = _levelManager;
    }

    public override void Execute()
    {
        levelManager.ShowEndGamePanel();
    }

    public override void Revert()
    {
        //nothing to do here
    }
}
