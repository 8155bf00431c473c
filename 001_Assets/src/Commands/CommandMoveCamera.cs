/*
 * Pans the camera between two fixed grid positions. Execute puts the camera in its uncontrolled
 * state, gets the travel time from a MaintainHeightLineTrail at the given velocity, sets the zoom
 * target, and starts a coroutine. Each frame the coroutine passes the trail's position to
 * SetCameraTargetPosition, which clamps it to the level bounds. CameraBehaviour.Update then lerps
 * toward that target, so the actual motion trails slightly behind the path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommandMoveCamera : Command
{
    CameraBehaviour currentCamera;

    Vector3 initialPosition;
    Vector3 finalPosition;

    float velocity;
    float zoomAmount;

    /// <summary>
    /// Set in Execute, while executeTime stays at the 0 passed to base.
    /// </summary>
    float maxTime;
    MovementTrail movementTrail;

    public CommandMoveCamera(CameraBehaviour _currentCamera, Vector2Int _initialPosition, Vector2Int _finalPosition, float _velocity, float _zoomAmount) : base(0)
    {
        currentCamera = _currentCamera;

        initialPosition = new Vector3(_initialPosition.x, 0, _initialPosition.y);
        finalPosition = new Vector3(_finalPosition.x, 0, _finalPosition.y);

        velocity = _velocity;
        zoomAmount = _zoomAmount;

        movementTrail = new MaintainHeightLineTrail();
    }

    public override void Execute()
    {
        currentCamera.StartCameraStateNoControlled();

        maxTime = movementTrail.MaxTime(initialPosition, finalPosition, velocity);
        currentCamera.SetZoomTarget(zoomAmount);

        currentCamera.StartCoroutine(MovementCoroutine());
    }

    IEnumerator MovementCoroutine()
    {
        float currentTime = 0;

        while (currentTime < maxTime)
        {
            if (currentTime >= maxTime)
            {
                currentTime = maxTime;
            }
            currentCamera.SetCameraTargetPosition(movementTrail.GetCurrentPosition(initialPosition, finalPosition, currentTime, maxTime));
            // Uses scaled time, so the pan stalls while the time scale is 0.
            currentTime += Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }
    }

    public override void Revert()
    {
    }
}
