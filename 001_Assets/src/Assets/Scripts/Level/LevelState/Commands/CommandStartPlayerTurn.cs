/// <summary>
/// Queued command that switches the level state machine to the player turn when run. Reverting it
/// does nothing.
/// </summary>
public class CommandStartPlayerTurn: Command
{
    LevelManager currentLevelManager;

    public CommandStartPlayerTurn(float _executeTime, LevelManager _currentLevelManager) : base(_executeTime)
    {
        currentLevelManager = _currentLevelManager;
    }

    public override void Execute()
    {
        currentLevelManager.StartPlayerTurnState();
    }

    public override void Revert()
    {

    }
}
