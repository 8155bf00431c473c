/// <summary>
/// Command that puts the player control manager into its selecting state. Execute and Preview make
/// the same call. Revert is empty, so reverting this command leaves the control state as it is.
/// </summary>
public class CommandStartPlayerControlSelectingState : Command
{
    private PlayerControl.PlayerControlManager currentPlayerControlManager;
    public CommandStartPlayerControlSelectingState(float _executeTime, PlayerControl.PlayerControlManager _currentPlayerControlManager) : base(_executeTime)
    {
        currentPlayerControlManager = _currentPlayerControlManager;
    }

    public override void Execute()
    {
        currentPlayerControlManager.StartSelectingState();
    }

    public override void Preview()
    {
        currentPlayerControlManager.StartSelectingState();
    }

    public override void Revert()
    {
    }
}
