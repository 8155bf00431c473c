/*
 * Moves an object along a straight line at constant speed from start to end, with a duration equal
 * to distance divided by speed.
 */
using UnityEngine;

public class LineTrail : MovementTrail
{
    public LineTrail() : base(MovementTrailType.lineRenderer) { }

    public override Vector3 GetCurrentPosition(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        // From (0,0,0) to (10,0,0) with maxTime 2 the velocity is (5,0,0), so at time 1 the
        // position is (5,0,0).
        Vector3 velocity = (endPosition - originalPosition) / maxTime;

        return originalPosition + velocity * time;
    }

    public override Vector3 GetCurrentVelocity(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        Vector3 velocity = (endPosition - originalPosition) / maxTime;

        return velocity;
    }

    public override float MaxTime(Vector3 originalPosition, Vector3 endPosition, float velocity)
    {
        // At speed 5 that same path gives 2, the maxTime that lands exactly on the end point.
        return (endPosition - originalPosition).magnitude / velocity;
    }
}
