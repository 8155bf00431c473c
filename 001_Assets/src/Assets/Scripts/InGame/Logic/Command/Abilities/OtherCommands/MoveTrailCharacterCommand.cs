/*
 * Moves a character along a MovementTrail to a target tile, with a preview step and a real one.
 * Preview records the start, updates the position in preview mode while gathering health pack
 * commands, and draws an arrowed line to the target. Execute records the start, gets the duration
 * from the trail, and starts a per-frame coroutine. That coroutine moves the character, can commit
 * the tile position, and queues an end-of-game check. Revert removes the preview line, stops the
 * coroutine, undoes the health pack commands and, when hasMoved and updateTilePosition are both
 * set, moves the character back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Characters;

public class MoveTrailCharacterCommand : Command
{
    private CharacterBehaviour characterToMove;
    private Vector3 initialPosition;
    private Vector3 endPosition;
    private Vector2Int positionAiming;
    private MovementTrail movementTrail;
    private bool updateTilePosition;
    private float fxVelocityMagnitude;
    private Coroutine movementCoroutine;
    private GameObject lineRendererPreviewObject;
    private bool hasMoved = false;
    private Vector3 initialShadowPosition= new Vector3();
    private List<Command> healthPackCommands;

    /// <summary>
    /// The command starts with executeTime 0, which Execute replaces with the trail's duration.
    /// Target tile (x, y) maps to world (x, 0, y).
    /// </summary>
    public MoveTrailCharacterCommand(CharacterBehaviour _characterToMove, Vector2Int _positionAiming, MovementTrail _movementTrail, float _fxVelocityMagnitude, bool _updateTilePosition = false):base(0)
    {
        characterToMove = _characterToMove;
        endPosition = new Vector3(_positionAiming.x, 0, _positionAiming.y);
        positionAiming = _positionAiming;
        updateTilePosition = _updateTilePosition;
        fxVelocityMagnitude = _fxVelocityMagnitude;
        // The shadow's local position is saved at construction and restored after the movement
        // coroutine finishes.
        initialShadowPosition = new Vector3(characterToMove.shadowObject.transform.localPosition.x, characterToMove.shadowObject.transform.localPosition.y, characterToMove.shadowObject.transform.localPosition.z);
        movementTrail = _movementTrail;
        healthPackCommands = new List<Command>();
    }

    public override void Execute()
    {
        initialPosition = characterToMove.transform.position;
        hasMoved = true;
        // The duration comes from the trail between the projectile spawn point and the target at
        // fxVelocityMagnitude. The coroutine runs until that many seconds have passed.
        executeTime=movementTrail.MaxTime(characterToMove.ActiveModuleProyectileSpawnTransform.position, endPosition, fxVelocityMagnitude);
        characterToMove.ResetCharacterTorsoRotation();
        movementCoroutine = characterToMove.StartCoroutine(MovementCoroutine() );

    }


    private IEnumerator MovementCoroutine()
    {
        float currentTime=0;
        while(currentTime< executeTime)
        {
            if(currentTime> executeTime)
            {
                currentTime = executeTime;
            }
            // Each frame the shadow is pinned to world height 0 while the character follows the
            // trail, keeping it on the ground.
            characterToMove.shadowObject.transform.position = new Vector3(characterToMove.shadowObject.transform.position.x, 0, characterToMove.shadowObject.transform.position.z);
            characterToMove.transform.position = movementTrail.GetCurrentPosition(initialPosition, endPosition, currentTime, executeTime);
            currentTime += Time.deltaTime;
            // With updateTilePosition set, the tile is committed on the frame where time runs out
            // and the loop exits. Otherwise the loop ends through its own condition.
            if (updateTilePosition&&currentTime>=executeTime)
            {
                characterToMove.UpdateCharacterPositionInExecute(positionAiming);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        characterToMove.shadowObject.transform.localPosition = initialShadowPosition;
        // An end-of-game check is queued once the movement completes, whether or not the tile
        // position was committed.
        characterToMove.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandDetectIfGameHasEnded(characterToMove.currentLevelReferences.currentLevelManager));

    }

    public override void Preview()
    {
        // Advances the active tutorial objective by 1, but only if a tutorial manager exists.
        TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("mechaMovement_ID", 1);
       

        initialPosition = characterToMove.transform.position;
        // healthPackCommands is passed by ref, so the commands created during preview are kept for
        // Revert.
        characterToMove.UpdateCharacterPositionInPreview(positionAiming, ref healthPackCommands);
        hasMoved = true;
        DrawLineRenderer();
    }

    private void DrawLineRenderer()
    {
        // The preview line has exactly two points: the recorded start and the target at height 0.
        List<Vector3> path = new List<Vector3> { initialPosition, new Vector3(positionAiming.x, 0, positionAiming.y) };
        lineRendererPreviewObject = GameObject.Instantiate(RepresentationPool.instance.prefab_aimPrevisualizationMovementLineRenderer, characterToMove.currentLevelReferences.currentLevelManager.transform);
        LineRenderer lineRenderer = lineRendererPreviewObject.GetComponent<LineRenderer>();
        lineRenderer.positionCount = path.Count;
        for (int i = 0; i < path.Count; i++)
        {
            lineRenderer.SetPosition(i, path[i]);
        }
        var shader = lineRendererPreviewObject.GetComponentInChildren<SpriteRenderer>();
        // Takes the signed angle of the end-to-start vector from forward around -up. Example:
        // start (2,0,0) and end (0,0,0) give (2,0,0) against (0,0,1). That is 90 degrees, positive
        // because their cross product (0,-1,0) points along -up, so the sprite gets z rotation 90.
        float relativeAngle = Vector3.SignedAngle(path[path.Count-2] - path[path.Count-1], Vector3.forward, -Vector3.up);
        shader.transform.position = path[path.Count-1];
        shader.transform.eulerAngles = new Vector3(shader.transform.eulerAngles.x,0, relativeAngle);

    }

    public override void Revert()
    {
        if(lineRendererPreviewObject!=null)
            GameObject.Destroy(lineRendererPreviewObject);
        if(movementCoroutine!=null)
            characterToMove.StopCoroutine(movementCoroutine);
        // The health pack commands gathered in Preview are undone whether or not the tile was
        // committed.
        for(int i=0;i<healthPackCommands.Count;i++)
        {
            healthPackCommands[i].Revert();
        }
        if (hasMoved&&updateTilePosition)
        {
            // World x and z are truncated to ints, so (3.7, 0, 2.2) becomes tile (3, 2). This
            // matches the (x, 0, y) mapping used for endPosition.
            Vector2Int initialPositionTile = new Vector2Int((int)initialPosition.x, (int)initialPosition.z);
            characterToMove.UpdateCharacterPositionInExecute(initialPositionTile);
        }
    }
}
