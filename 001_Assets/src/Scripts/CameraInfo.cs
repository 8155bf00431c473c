/*
 * Holds a position as two floats plus a Vector2, with no logic.
 */
using UnityEngine;

public class CameraInfo
{
    public float xPosition;
    public float yPosition;
    public Vector2 currentPosition;
}
