/// <summary>
/// Queued command that switches the level state machine to the state where the player places
/// mechas. Reverting it does nothing.
/// </summary>
public class CommandStartPlayerPlacingMechas : Command
{
    LevelManager currentLevelManager;

    public CommandStartPlayerPlacingMechas(float _executeTime, LevelManager _currentLevelManager) : base(_executeTime)
    {
        currentLevelManager = _currentLevelManager;
    }

    public override void Execute()
    {
        currentLevelManager.StartPlayerPlacingMechasState();
    }

    public override void Revert()
    {

    }
}
