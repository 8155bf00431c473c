/*
 * An enum visible only inside its assembly, naming four phases of a player's turn.
 */
namespace PlayerControl
{
    internal enum PlayerTurnState
    {
        Idle,
        Selecting,
        UsingSelectedMechaState,
        ExecutingPreviewState,
    }
}
