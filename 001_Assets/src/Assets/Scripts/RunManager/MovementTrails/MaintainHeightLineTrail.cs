/*
 * Moves an object at constant speed toward the end point's x and z while holding the start height,
 * so the path stays level.
 */
using UnityEngine;

public class MaintainHeightLineTrail : MovementTrail
{
    public MaintainHeightLineTrail() : base(MovementTrailType.lineRenderer) { }

    public override Vector3 GetCurrentPosition(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        // The end's y is replaced by the start's y: from (0,2,0) to (6,5,8) over maxTime 2 the
        // velocity is (3,0,4).
        Vector3 velocity = (new Vector3(endPosition.x, originalPosition.y, endPosition.z) - originalPosition) / maxTime;

        return originalPosition + velocity * time;
    }

    public override Vector3 GetCurrentVelocity(Vector3 originalPosition, Vector3 endPosition, float time, float maxTime)
    {
        Vector3 velocity = (new Vector3(endPosition.x, originalPosition.y, endPosition.z) - originalPosition) / maxTime;

        return velocity;
    }

    public override float MaxTime(Vector3 originalPosition, Vector3 endPosition, float velocity)
    {
        // The duration uses the full 3D distance, including the height difference that the path
        // itself leaves out.
        return (endPosition - originalPosition).magnitude / velocity;
    }
}
