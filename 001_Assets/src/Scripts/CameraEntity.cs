/*
 * Plain data shared by CameraBehaviour and the camera states: target position, rotation queue,
 * facing, zoom target and current state. A new entity faces north with an empty rotation queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraEntity
{
    [Header("MOVIMIENTO")]
    public Vector3 aimedTilePos;
    public Vector3 positionToMove;

    [Header("ROTATION")]
    public Quaternion currentRotation;

    public CameraRotationLevel currentCameraRotation;

    public int inputBuffer;
    /// <summary>
    /// CameraBehaviour rotates toward the first entry and removes it once it is within the
    /// dead-zone angle.
    /// </summary>
    public List<Quaternion> inputsRotation;

    public bool lastRotationWasRight;

    [Header("ZOOM")]

    public float zoomTarget;

    [Header("REFERENCIAS")]
    public CompoState actualCameraState;

    public CameraEntity()
    {
        inputsRotation = new List<Quaternion>();
        currentCameraRotation = CameraRotationLevel.facingNorth;
    }
}
