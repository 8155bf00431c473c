/*
 * Puts the camera into its uncontrolled state at the scheduled time. That state does nothing each
 * frame, so the camera moves only when other code sets its targets.
 */
using UnityEngine;

public class CommandStartCameraStateNoControlled : Command
{
    CameraBehaviour currentCameraBehaviour;

    public CommandStartCameraStateNoControlled(float _executeTime, CameraBehaviour _currentCameraBehaviour) : base(_executeTime)
    {
        currentCameraBehaviour = _currentCameraBehaviour;
    }

    public override void Execute()
    {
        currentCameraBehaviour.StartCameraStateNoControlled();
    }

    public override void Revert()
    {
    }
}
