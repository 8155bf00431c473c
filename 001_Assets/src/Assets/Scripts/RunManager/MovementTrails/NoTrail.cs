/*
 * Keeps the object at its start point for the whole move, while still reporting a level, constant
 * velocity and a distance-based duration.
 */
using UnityEngine;

public class NoTrail : MovementTrail
{
    /// <summary>
    /// Passes the parableSphere trail type to the base, unlike the two line trails.
    /// </summary>
    public NoTrail() : base(MovementTrailType.parableSphere) { }

    public override Vector3 GetCurrentPosition(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        // Ignores time and the end point entirely.
        return originalPosition;
    }

    public override Vector3 GetCurrentVelocity(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        Vector3 velocity = (new Vector3(endPosition.x, originalPosition.y, endPosition.z) - originalPosition) / maxTime;

        return velocity;
    }

    public override float MaxTime(Vector3 originalPosition, Vector3 endPosition, float velocity)
    {
        return (endPosition - originalPosition).magnitude / velocity;
    }
}
