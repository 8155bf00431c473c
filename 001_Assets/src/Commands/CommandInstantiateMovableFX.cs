/*
 * Spawns an effect under a character and moves it along a MovementTrail, from the character's
 * active module projectile spawn point to a point at ground height. A coroutine on the character
 * places the effect each frame from the trail, using elapsed time over the trail's MaxTime, and
 * can also turn it to face along the trail's velocity. When the time is used up, the effect is
 * destroyed and an optional second prefab is spawned at the end point. The first constructor makes
 * the command's execute time equal to the travel duration; the other constructors take it as a
 * fixed value.
 */
using System.Collections;
using UnityEngine;

public class CommandInstantiateMovableFX : Command
{
    Characters.CharacterBehaviour characterParent;
    GameObject FxIdToInstantiate;
    /// <summary>
    /// When non-null, this prefab is spawned at the end point after the moving effect is destroyed;
    /// only the four-prefab overload sets it.
    /// </summary>
    GameObject FxIdToInstantiateOnDestroy;

    GameObject fxGameObjectToMove;

    MovementTrail trailToExecute;

    /// <summary>
    /// Necesito guardarme esta posiciones porque sino durante la corutina no me afectan las excepciones
    /// </summary>
    Vector3 endPosition;
    /// <summary>
    /// When true, the effect's forward axis is set each frame to the trail's velocity at that
    /// moment.
    /// </summary>
    bool hasToLookForward;
    float velocityMagnitude;

    /// <summary>
    /// Only the first constructor sets this, and it passes 0 to base; Execute then replaces
    /// executeTime with the trail's travel time.
    /// </summary>
    bool takeMaxTimeAsExecuteTime;

    public CommandInstantiateMovableFX(Characters.CharacterBehaviour _characterParent, GameObject _FxIdToInstantiate, MovementTrail _trailToExecute, Vector2Int _endPosition, float _fxVelocityMagnitude, bool _hasToLookForward = true) : base(0)
    {
        characterParent = _characterParent;
        FxIdToInstantiate = _FxIdToInstantiate;
        trailToExecute = _trailToExecute;
        // A grid coordinate (x, y) maps to world (x, 0, y), for example (3, 5) becomes (3, 0, 5).
        endPosition = new Vector3(_endPosition.x, 0, _endPosition.y);
        hasToLookForward = _hasToLookForward;
        velocityMagnitude = _fxVelocityMagnitude;
        takeMaxTimeAsExecuteTime = true;
    }


    public CommandInstantiateMovableFX(float _executeTime, Characters.CharacterBehaviour _characterParent, GameObject _FxIdToInstantiate, MovementTrail _trailToExecute, Vector2Int _endPosition, float _fxVelocityMagnitude, bool _hasToLookForward) : base(_executeTime)
    {
        characterParent = _characterParent;
        FxIdToInstantiate = _FxIdToInstantiate;
        trailToExecute = _trailToExecute;
        endPosition = new Vector3(_endPosition.x, 0, _endPosition.y);
        hasToLookForward = _hasToLookForward;
        velocityMagnitude = _fxVelocityMagnitude;
        takeMaxTimeAsExecuteTime = false;
    }

    public CommandInstantiateMovableFX(float _executeTime, Characters.CharacterBehaviour _characterParent, GameObject _FxIdToInstantiate, MovementTrail _trailToExecute, Vector2 _endPosition, float _fxVelocityMagnitude, bool _hasToLookForward) : base(_executeTime)
    {
        characterParent = _characterParent;
        FxIdToInstantiate = _FxIdToInstantiate;
        trailToExecute = _trailToExecute;
        endPosition = new Vector3(_endPosition.x, 0, _endPosition.y);
        hasToLookForward = _hasToLookForward;
        velocityMagnitude = _fxVelocityMagnitude;
        takeMaxTimeAsExecuteTime = false;
    }

    public CommandInstantiateMovableFX(float _executeTime, Characters.CharacterBehaviour _characterParent, GameObject _FxIdToInstantiate, GameObject _FxIdToInstantiateOnDestroy, MovementTrail _trailToExecute, Vector2Int _endPosition, float _fxVelocityMagnitude, bool _hasToLookForward) : base(_executeTime)
    {
        characterParent = _characterParent;
        FxIdToInstantiate = _FxIdToInstantiate;
        FxIdToInstantiateOnDestroy = _FxIdToInstantiateOnDestroy;
        trailToExecute = _trailToExecute;
        endPosition = new Vector3(_endPosition.x, 0, _endPosition.y);
        hasToLookForward = _hasToLookForward;
        velocityMagnitude = _fxVelocityMagnitude;
        takeMaxTimeAsExecuteTime = false;
    }

    public override void Execute()
    {
        if (takeMaxTimeAsExecuteTime)
        {
            // Computed here rather than in the constructor because the spawn point's position is
            // read from the character only when the command runs.
            executeTime = trailToExecute.MaxTime(characterParent.ActiveModuleProyectileSpawnTransform.position, endPosition, velocityMagnitude);
        }

        // The effect starts at the prefab's local pose under the character, and Movement
        // overwrites its world position from the first frame on.
        fxGameObjectToMove = GameObject.Instantiate(FxIdToInstantiate, characterParent.transform);
        characterParent.StartCoroutine(Movement());

    }

    IEnumerator Movement()
    {
        float currentTime = 0;

        // The start point is read once, so the effect's path does not follow the module if it
        // moves during the flight.
        var modulePosition = characterParent.ActiveModuleProyectileSpawnTransform.position;
        float maxTime = trailToExecute.MaxTime(characterParent.ActiveModuleProyectileSpawnTransform.position, endPosition, velocityMagnitude);

        while (currentTime < maxTime)
        {
            if (currentTime > maxTime)
            {
                currentTime = maxTime;
            }
            // Positions are sampled only while currentTime is below maxTime, so the last placed
            // position lies just short of the trail's end.
            fxGameObjectToMove.transform.position = trailToExecute.GetCurrentPosition(modulePosition, endPosition, currentTime, maxTime);

            if (hasToLookForward)
            {
                fxGameObjectToMove.transform.forward = trailToExecute.GetCurrentVelocity(modulePosition, endPosition, currentTime, maxTime);
            }

            // Uses scaled deltaTime, so a time scale of 0, such as during a freeze frame, halts
            // the flight.
            currentTime += Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }
        // If maxTime is 0 or less, the loop never runs and the effect is destroyed in the same
        // frame it was spawned.
        GameObject.Destroy(fxGameObjectToMove);

        if (FxIdToInstantiateOnDestroy != null)
        {
            // The end effect is placed at the world end point with the prefab's own rotation and
            // is parented to the character.
            GameObject.Instantiate(FxIdToInstantiateOnDestroy, endPosition, FxIdToInstantiateOnDestroy.transform.rotation, characterParent.transform);
        }
    }

    public override void Revert()
    {
    }
}
