/*
 * Describes how an effect travels between two points over time. MovementTrail is the abstract
 * contract: position and velocity at a given time, and the total flight time for a given speed.
 * ParableTrail implements it as a projectile arc under constant downward acceleration, with the
 * launch velocity solved from maxTime so the arc lands on endPosition exactly at time = maxTime;
 * the same maxTime, typically from MaxTime, has to be passed to both position and velocity.
 */
using UnityEngine;

public abstract class MovementTrail
{
    public enum MovementTrailType {lineRenderer, parableSphere}
    public MovementTrailType movementTrailType;
    public abstract Vector3 GetCurrentPosition(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime);
    public abstract Vector3 GetCurrentVelocity(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime);
    public abstract float MaxTime(Vector3 originalPosition, Vector3 endPosition, float velocityMagnitude);

    public MovementTrail(MovementTrailType _movementTrailType)
    {
        movementTrailType = _movementTrailType;
    }
}

public class ParableTrail : MovementTrail
{
    /// <summary>
    /// Acceleration along Y in units per second squared; the height follows y0 + vy·t + ½·g·t².
    /// </summary>
    const float GRAVITY_ACCELERATION = -4f;

    public ParableTrail() : base(MovementTrailType.parableSphere)
    {
    }

    public override Vector3 GetCurrentPosition(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        Vector3 originalVelocity = GetOriginalVelocity(originalPosition, endPosition, maxTime);

        float height = originalPosition.y + originalVelocity.y * time + 1f / 2 * GRAVITY_ACCELERATION * time * time;
        float horizontalPosition = originalPosition.x + originalVelocity.x * time;
        float depth = originalPosition.z + originalVelocity.z * time;

        return new Vector3(horizontalPosition, height, depth);

    }

    public override Vector3 GetCurrentVelocity(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        Vector3 originalVelocity = GetOriginalVelocity(originalPosition, endPosition, maxTime);

        float height = originalVelocity.y + GRAVITY_ACCELERATION * time;

        return new Vector3(originalVelocity.x, height, originalVelocity.z);
    }

    public Vector3 GetOriginalVelocity(Vector3 originalPosition, Vector3 endPosition, float maxTime)
    {
        // Vertical launch speed chosen so the height reaches endPosition.y at maxTime: from 0 to 0
        // in 1 s gives (0 − ½·(−4)·1) / 1 = 2, peaking at height 0.5 after 0.5 s.
        float height = (endPosition.y - originalPosition.y - 1f / 2 * GRAVITY_ACCELERATION * maxTime * maxTime) / maxTime;
        // Horizontal speeds are constant, covering the X and Z distance evenly over maxTime.
        float horizontalPosition = -(originalPosition.x - endPosition.x) / maxTime;
        float depth = -(originalPosition.z - endPosition.z) / maxTime;

        return new Vector3(horizontalPosition, height, depth);
    }

    public override float MaxTime(Vector3 originalPosition, Vector3 endPosition, float velocityMagnitude)
    {
        // Straight-line distance over speed, e.g. 4 units at 2 units/s gives 2 s, even though the
        // arc itself is longer.
        return (endPosition - originalPosition).magnitude / velocityMagnitude;
    }
}
