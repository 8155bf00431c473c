/*
 * Camera state that moves the camera's target to an object every frame and swaps the zoom for as
 * long as it is active. Entering sets its own zoom. Exiting restores the zoom target that was
 * current when the state was built.
 */
using UnityEngine;

public class CameraStateFollowingObject : CompoState
{
    CameraBehaviour myCameraBehaviour;
    GameObject objectToFollow;
    float zoom;

    float previousZoom;

    public CameraStateFollowingObject(int id, CameraBehaviour _myCameraBehaviour, GameObject _objectToFollow, float _zoom) : base(id)
    {
        this.myID = id;
        this.myCameraBehaviour = _myCameraBehaviour;
        this.objectToFollow = _objectToFollow;
        this.zoom = _zoom;
        this.previousZoom = this.myCameraBehaviour.MyCameraEntity.zoomTarget;
    }

    public override void OnEnter()
    {
        myCameraBehaviour.SetZoomTarget(zoom);
    }

    public override void Execute()
    {
        // Unity treats a destroyed object as equal to null, so once the object is gone the camera
        // keeps its last target.
        if (objectToFollow != null)
        {
            myCameraBehaviour.SetCameraTargetPosition(objectToFollow.transform.position);
        }
    }

    public override void OnExit()
    {
        myCameraBehaviour.SetZoomTarget(previousZoom);
    }

    /// <summary>
    /// Every change is accepted: this state exits, the new state enters, and the new state is
    /// returned.
    /// </summary>
    public override CompoState TryChange(CompoState newState)
    {
        OnExit();
        newState.OnEnter();
        return newState;
    }
}
