/*
 * Puts the camera into its follow state when the command executes, centring on the given object at
 * the given zoom. The state records the zoom target that is current at that moment and restores it
 * on exit.
 */
using UnityEngine;

public class CommandStartCameraStateFollowingGameObject : Command
{
    CameraBehaviour currentCameraBehaviour;
    GameObject objectToCenterOn;
    float zoom;

    public CommandStartCameraStateFollowingGameObject(float _executeTime, CameraBehaviour _currentCameraBehaviour, GameObject _objectToCenterOn, float _zoom) : base(_executeTime)
    {
        currentCameraBehaviour = _currentCameraBehaviour;
        objectToCenterOn = _objectToCenterOn;
        zoom = _zoom;
    }

    public override void Execute()
    {
        currentCameraBehaviour.StartCameraStateFollowingGameObject(objectToCenterOn, zoom);
    }

    public override void Revert()
    {
    }
}
