/// <summary>
/// Queued command that switches the level state machine to the spawners' turn state when run.
/// Reverting it does nothing.
/// </summary>
public class CommandStartSpawnersTurn : Command
{
    LevelManager currentLevelManager;

    public CommandStartSpawnersTurn(float _executeTime, LevelManager _currentLevelManager) : base(_executeTime)
    {
        currentLevelManager = _currentLevelManager;
    }

    public override void Execute()
    {
        currentLevelManager.StartSpawnersState();
    }

    public override void Revert()
    {

    }
}
