using UnityEngine;

public class RunMapSpaceshipBehaviour : MonoBehaviour
{
    [SerializeField]
    float rotationVelocity;
    [SerializeField]
    float movementVelocity;
    [SerializeField]
    Transform particleParent;
    [SerializeField]
    float initialPositionLeftDisplacement;
    [SerializeField]
    float constantLeftOffset;

    private Quaternion rotationDestination = Quaternion.identity;
    private Vector3 movementDestination;

    /// <summary>
    /// Both offsets are negated so the serialized fields hold positive leftward distances.
    /// </summary>
    public Vector3 InitialPosition
    {
        get
        {
            return new Vector3(-initialPositionLeftDisplacement, 0, 0);
        }
    }

    public float LeftOffset
    {
        get
        {
            return -constantLeftOffset;
        }
    }

    /// <summary>
    /// Smoothly moves towards movementDestination and interpolates between current rotation and rotationDestination.
    /// </summary>
    void Update()
    {
        if (transform.position != movementDestination)
        {
            // MoveTowards never overshoots; each frame covers at most deltaTime × movementVelocity
            // units.
            transform.position = Vector3.MoveTowards(transform.position, movementDestination, Time.deltaTime * movementVelocity);
        }

        if (transform.rotation != rotationDestination)
        {
            // Lerp covers a fixed fraction of the remaining turn each frame, so the rotation slows
            // as it closes in. A factor of 1 or more snaps straight to the target.
            transform.rotation = Quaternion.Lerp(transform.rotation, rotationDestination, Time.deltaTime * rotationVelocity);
        }
    }

    /// <summary>
    /// Instatiates particles that announce the arising of new events/stores into the map.
    /// </summary>
    public void InstantiateUnlockNextPlanetParticle()
    {
        Instantiate(RepresentationPool.instance.fx_UnlockNextPlanets, particleParent);
    }

    /// <summary>
    /// Instatiates particles that are showed when ship travels through space, whier the map is first loaded.
    /// </summary>
    public ParticleSystem InstantiateLoadNextActParticles()
    {
        var newPar = Instantiate(RepresentationPool.instance.fx_LoadNextAct, transform);
        return newPar.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Returns true if distance between ship and destination is smaller or equal than a static value.
    /// </summary>
    public bool HasArrivedDestination()
    {
        return Vector3.Distance(transform.position, movementDestination) <= 0.2f;
    }

    /// <summary>
    /// Sets ship position to destination. Argument destination would be a planet.
    /// </summary>
    public void MoveToPosition(Vector3 newPosition)
    {
        // Setting the destination too keeps Update from drifting the ship back toward an older
        // target.
        transform.position = newPosition;
        movementDestination = newPosition;
    }

    /// <summary>
    /// Sets ship movement destination to argument. Argument destination would be a planet.
    /// </summary>
    public void MoveTowards(Vector3 _movementDestination)
    {
        movementDestination = _movementDestination;
    }

    /// <summary>
    /// Sets ship rotation destination to argument.
    /// </summary>
    public void RotateTowards(Quaternion _rotationDestination)
    {
        rotationDestination = _rotationDestination;
    }

    /// <summary>
    /// Sets rotation towards its current destination, in this case, the next planet where its going to to land.
    /// </summary>
    public void RotateToCurrentDestination()
    {
        Vector3 directionVector = movementDestination - transform.position;
        // For a direction in the XY plane, the cross product with right lies along z, so the up
        // axis gives no sign and the angle comes back positive. The y check below supplies the
        // sign: straight down yields 90, which is flipped to -90.
        float angle = Vector3.SignedAngle(directionVector, Vector3.right, Vector3.up);
        if (directionVector.y < 0) angle = -angle;

        rotationDestination = Quaternion.Euler(0, 0, angle);
    }
}
