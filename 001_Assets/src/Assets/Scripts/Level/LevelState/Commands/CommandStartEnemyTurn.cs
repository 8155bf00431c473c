/// <summary>
/// Queued command that moves the level state machine into the enemy turn when run. Reverting it
/// does nothing.
/// </summary>
public class CommandStartEnemyTurn : Command
{
    LevelManager currentLevelManager;

    public CommandStartEnemyTurn(float _executeTime, LevelManager _currentLevelManager) : base(_executeTime)
    {
        currentLevelManager = _currentLevelManager;
    }

    public override void Execute()
    {
        currentLevelManager.StartEnemyTurnState();
    }

    public override void Revert()
    {

    }
}
