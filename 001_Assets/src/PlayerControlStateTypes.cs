// Ids of the player control states (PlayerControlState.myID), as PlayerControlManager creates them
public static class PlayerControlStateTypes
{
    /// <summary>
    /// Values must stay distinct, since TryChange branches on myID.
    /// </summary>
    public const int INACTIVE = 0;
    public const int SELECTING = 1;
    public const int SELECTING_FROM_SELECTED_MECHA = 2;
    public const int UTILIZING_A_MECHA = 3;
}
