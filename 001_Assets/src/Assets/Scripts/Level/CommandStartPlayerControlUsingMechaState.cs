/// <summary>
/// Command that switches the player control manager to controlling the currently selected mecha.
/// Execute and Preview make the identical call. Revert is empty, so undoing this command does not
/// restore the earlier control state.
/// </summary>
public class CommandStartPlayerControlUsingMechaState : Command
{
    private PlayerControl.PlayerControlManager currentPlayerControlManager;
    public CommandStartPlayerControlUsingMechaState(float _executeTime, PlayerControl.PlayerControlManager _currentPlayerControlManager) : base(_executeTime)
    {
        currentPlayerControlManager = _currentPlayerControlManager;
    }

    public override void Execute()
    {
        currentPlayerControlManager.StartPlayerControlUsingSelectedMechaState();
    }

    public override void Preview()
    {
        currentPlayerControlManager.StartPlayerControlUsingSelectedMechaState();
    }

    public override void Revert()
    {
    }
}
