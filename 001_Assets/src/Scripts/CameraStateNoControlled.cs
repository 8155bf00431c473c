/*
 * Idle camera state: Execute does nothing. TryChange always accepts the new state, calling this
 * state's OnExit and the new state's OnEnter before returning it.
 */
using UnityEngine;

public class CameraStateNoControlled : CompoState
{
    CameraBehaviour myCameraBehaviour;

    public CameraStateNoControlled(int id, CameraBehaviour _myCameraBehaviour) : base(id)
    {
        this.myID = id;
        this.myCameraBehaviour = _myCameraBehaviour;
    }

    public override void Execute()
    {
    }

    public override CompoState TryChange(CompoState newState)
    {
        OnExit();
        newState.OnEnter();
        return newState;
    }
}
