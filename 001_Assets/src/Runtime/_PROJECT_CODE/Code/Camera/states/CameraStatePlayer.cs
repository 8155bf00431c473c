/*
 * Drives the level camera while the player has control. Each Execute reads pan, zoom and rotation
 * input and writes targets into the shared camera entity: the aimed tile position, the zoom target
 * and the rotation queue. CameraBehaviour then moves towards those targets. Entering the state
 * resets zoom, and TryChange hands control to another state by exiting this one and entering the
 * next.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraStatePlayer : CompoState
{
    private CameraBehaviour myCameraBehaviour;

    public CameraStatePlayer(int id, CameraBehaviour newCameraBehaviour) : base(id)
    {
        myID = id;
        myCameraBehaviour = newCameraBehaviour;
    }

    public override void OnEnter()
    {
        myCameraBehaviour.ResetZoom();
    }

    public override void Execute()
    {
        CameraMovementInput();
        ZoomInput();
        RotationInput();
    }

    void CameraMovementInput()
    {
        float horizontal = InputManager.instance.MoveCameraHorizontalAxis(); ;
        float vertical = InputManager.instance.MoveCameraVerticalAxis();

        // Edge scrolling overrides the axis values: within 1% of a screen edge the axis is forced
        // to full strength, e.g. any x above 1900.8 on a 1920-pixel-wide screen gives horizontal
        // 1.
        if (InputManager.instance.IsControllingWithMouse && Backend.IgnitedSteelOptions.HasMoveCameraWithMouseOn())
        {
            if (Input.mousePosition.x > Screen.width * 0.99f)
            {
                horizontal = 1;
            }
            else if (Input.mousePosition.x < Screen.width * 0.01f)
            {
                horizontal = -1;
            }

            if (Input.mousePosition.y > Screen.height * 0.99f)
            {
                vertical = 1;
            }
            else if (Input.mousePosition.y < Screen.height * 0.01f)
            {
                vertical = -1;
            }
        }

        // Scaling by deltaTime keeps the pan speed per second independent of frame rate.
        Vector3 TranslationDirection = new Vector3(horizontal, 0, vertical) * Time.deltaTime * InputManager.instance.cameraVelocity;
        // Rotates the input around Y by the camera yaw plus 45 degrees; at yaw 0, pure vertical
        // input (0,0,1) becomes about (0.71,0,0.71).
        TranslationDirection = Quaternion.Euler(0, myCameraBehaviour.transform.eulerAngles.y + 45, 0) * TranslationDirection;

        // The new target is an offset from the currently aimed tile position, so panning
        // accumulates frame by frame.
        Vector3 TargetPosition = myCameraBehaviour.MyCameraEntity.aimedTilePos;
        TargetPosition += TranslationDirection;

        myCameraBehaviour.SetCameraTargetPosition(TargetPosition);
    }

    void RotationInput()
    {
        if (InputManager.instance.RotateCameraLeft())
        {
            // Reversing direction first drops the rotations still queued for the other direction
            // and restarts the buffer count.
            if (myCameraBehaviour.MyCameraEntity.lastRotationWasRight)
            {
                ChangeDirectionOfRotation();
                myCameraBehaviour.MyCameraEntity.lastRotationWasRight = false;
            }
            // A step is queued while the buffer is at most maxInput, so up to maxInput + 1 steps
            // can wait in one direction.
            if (myCameraBehaviour.MyCameraEntity.inputBuffer <= myCameraBehaviour.maxInput)
            {
                myCameraBehaviour.AddLeftRotation();
                myCameraBehaviour.MyCameraEntity.inputBuffer++;
            }
        }

        if (InputManager.instance.RotateCameraRight())
        {
            if (!myCameraBehaviour.MyCameraEntity.lastRotationWasRight)
            {
                ChangeDirectionOfRotation();
                myCameraBehaviour.MyCameraEntity.lastRotationWasRight = true;
            }
            if (myCameraBehaviour.MyCameraEntity.inputBuffer <= myCameraBehaviour.maxInput)
            {
                myCameraBehaviour.AddRightRotation();
                myCameraBehaviour.MyCameraEntity.inputBuffer++;
            }
        }
    }

    public void ChangeDirectionOfRotation()
    {
        myCameraBehaviour.MyCameraEntity.inputsRotation.Clear();
        myCameraBehaviour.MyCameraEntity.inputBuffer = 0;
    }

    public void ZoomInput()
    {
        if (InputManager.instance.ZoomIn())
        {
            // Zooming in lowers the target: with target 10, step 2 and range 5 to 20 the result is
            // 8, and a target already at 5 stays at 5.
            myCameraBehaviour.MyCameraEntity.zoomTarget = Mathf.Clamp(myCameraBehaviour.MyCameraEntity.zoomTarget - myCameraBehaviour.lerpZoomVariation, myCameraBehaviour.minZoom, myCameraBehaviour.maxZoom);
        }

        if (InputManager.instance.ZoomOut())
        {
            myCameraBehaviour.MyCameraEntity.zoomTarget = Mathf.Clamp(myCameraBehaviour.MyCameraEntity.zoomTarget + myCameraBehaviour.lerpZoomVariation, myCameraBehaviour.minZoom, myCameraBehaviour.maxZoom);
        }
    }

    public override CompoState TryChange(CompoState newState)
    {
        OnExit();
        newState.OnEnter();
        return (newState);
    }
}
