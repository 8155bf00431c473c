/*
 * Hands the camera to player control at the scheduled time by asking the current camera state to
 * change to a new player state.
 */
using UnityEngine;

public class CommandStartCameraStatePlayer : Command
{
    CameraBehaviour currentCameraBehaviour;

    public CommandStartCameraStatePlayer(float _executeTime, CameraBehaviour _currentCameraBehaviour) : base(_executeTime)
    {
        currentCameraBehaviour = _currentCameraBehaviour;
    }

    public override void Execute()
    {
        currentCameraBehaviour.StartCameraStatePlayer();
    }

    public override void Revert()
    {
    }
}
