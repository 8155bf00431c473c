/*
 * Pulls the character on the aimed tile toward the attacker by up to maxPullMovement tiles. The
 * constructor fixes the path once, as a line of tiles from the aimed tile in the attacker's
 * direction; with nobody on the aimed tile the path is empty and Execute and Preview do nothing.
 * Preview draws the path with an arrow, executes a CommandInstantiatePhantom and steps the
 * character through each tile in preview mode; Execute instead animates the real move in a
 * coroutine run on the attacker. Revert removes the preview pieces, undoes collected health-pack
 * commands, stops the coroutine and puts the character back where it stood at construction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.Events;
using Characters;
using Characters.Enemies;



/*
 * Command to generate the command pull.
 * It calculates the tiles that the aimed character can be pulled
 * and the movements of the character
 * 
 * attacker being the player that executes this action
 * maxPullMovement being the max tiles that the target is going to be pulled
 * characterToMove being the character we want to pull
 */
public class PullCharacterCommand : Command
{
    private CharacterBehaviour attacker;
    private Vector2Int positionAiming;
    private int maxPullMovement;

    /// <summary>
    /// Seconds per tile: the coroutine moves at 1 / 0.15 ≈ 6.7 units per second, and Execute sets
    /// the duration to this value times the tile count.
    /// </summary>
    private const float timePerMovement = .15f;
    private List<TileBehaviour> tileLine;
    private TileBehaviour aimedTile;
    private TileBehaviour attackerTile;
    private Vector2Int originalPosition;
    private CharacterBehaviour characterToMove;
    private Command phantomCommand;

    private Coroutine movementCoroutine;

    private GameObject lineRendererPreviewObject;

    /// <summary>
    /// Filled by reference from UpdateCharacterPositionInPreview while previewing, so Revert can
    /// undo the health-pack commands the preview produced.
    /// </summary>
    private List<Command> healthPackCommands;

    public PullCharacterCommand(CharacterBehaviour _attacker, Vector2Int _positionAiming, int _maxPullMovement)
        : base(0f)
    {
        
        attacker = _attacker;
        positionAiming = _positionAiming;
        maxPullMovement = _maxPullMovement;

        tileLine = new List<TileBehaviour>();
        TileManagerEntity tileManagerEntity = attacker.currentLevelReferences.currentTileManager.myEntity;
        
        attackerTile = attacker.MyCharacterEntity.currentCharacterInfo.currentTile;
        aimedTile = _attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(positionAiming);
        characterToMove = aimedTile.myEntity.CharacterInTile;

        // With nobody on the aimed tile, tileLine stays empty and characterToMove stays null, so
        // Execute and Preview skip the move and Revert skips the position reset.
        if (characterToMove != null)
        {
            // The line starts at the aimed tile and heads in the direction from the aimed tile
            // toward the attacker's tile, at most maxPullMovement tiles long.
            tileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(aimedTile, tileManagerEntity.ReturnDirection(aimedTile, attackerTile), maxPullMovement));
            originalPosition = characterToMove.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
        }


        healthPackCommands = new List<Command>();
    }

    public override void Execute()
    {
        if(tileLine.Count > 0)
        {
            // executeTime grows with the path, e.g. 3 tiles give 0.15 × 3 = 0.45 seconds.
            executeTime = timePerMovement * tileLine.Count;
            // The coroutine runs on the attacker's MonoBehaviour; its handle is kept so Revert can
            // stop it.
            movementCoroutine = attacker.StartCoroutine(PullMovement());
        }
    }

    private IEnumerator PullMovement()
    {
        int currentTile = 0;
        TileBehaviour tileObjective = null;

        // A character with no preview health left is not moved, but the game-end check below is
        // still queued.
        if(characterToMove.MyCharacterEntity.CurrentHealthPreview > 0)
        {
            while (currentTile < tileLine.Count)
            {

                float step = 1 / timePerMovement * Time.deltaTime; // calculate distance to move
                tileObjective = tileLine[currentTile];
                characterToMove.transform.position = Vector3.MoveTowards(characterToMove.transform.position, tileObjective.myEntity.GetTileCoordinatesInVector3(), step);

                // Within 0.1 units the tile counts as reached: the logical position is updated and
                // the next tile becomes the target, so tiles are entered one at a time in order.
                if (Vector3.Distance(characterToMove.transform.position, tileObjective.myEntity.GetTileCoordinatesInVector3()) < .1f)
                {
                    characterToMove.UpdateCharacterPositionInExecute(tileObjective.myEntity.GetTileCoordinates());
                    currentTile++;
                }

                yield return new WaitForEndOfFrame();
            }
        }

        // Queued after the pull finishes so the game-end check sees the final positions.
        attacker.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandDetectIfGameHasEnded(attacker.currentLevelReferences.currentLevelManager));
    }

    public override void Preview()
    {

        if(tileLine.Count > 0 && characterToMove.MyCharacterEntity.CurrentHealthPreview > 0)
        {
            DrawLineRenderer();

            // Kept in a field so Revert can undo the phantom.
            phantomCommand = new CommandInstantiatePhantom(0, characterToMove);

            phantomCommand.Execute();
            for (int i = 0; i < tileLine.Count; i++)
            {
                
                // Stepping through every tile, not jumping to the last, lets each tile along the
                // way add to healthPackCommands.
                characterToMove.UpdateCharacterPositionInPreview(tileLine[i].myEntity.GetTileCoordinates(), ref healthPackCommands);
            }
        }
    }

    void DrawLineRenderer()
    {
        if (tileLine.Count > 0)
        {

            // Copied so inserting the start tile below leaves tileLine unchanged.
            List<TileBehaviour> tileLinePreview = new List<TileBehaviour>(tileLine);

            lineRendererPreviewObject = GameObject.Instantiate(RepresentationPool.instance.prefab_aimPrevisualizationMovementLineRenderer, attacker.currentLevelReferences.currentLevelManager.transform);
            LineRenderer lineRenderer = lineRendererPreviewObject.GetComponent<LineRenderer>();

            // Prepending the character's current tile makes the line start at the character and
            // guarantees at least two points, which the arrow angle below needs.
            tileLinePreview.Insert(0, characterToMove.MyCharacterEntity.currentCharacterInfo.currentTile);

            lineRenderer.positionCount = tileLinePreview.Count;

            for (int i = 0; i < tileLinePreview.Count; i++)
            {
                lineRenderer.SetPosition(i, tileLinePreview[i].myEntity.GetTileCoordinatesInVector3());
            }


            SpriteRenderer arrowPreview = lineRendererPreviewObject.GetComponentInChildren<SpriteRenderer>();
            // Signed angle between the last segment's backward vector and world forward, measured
            // around the downward axis; it becomes the arrow's Z rotation at the final tile.
            float angle = Vector3.SignedAngle(tileLinePreview[tileLinePreview.Count - 2].myEntity.GetTileCoordinatesInVector3() - tileLinePreview[tileLinePreview.Count - 1].myEntity.GetTileCoordinatesInVector3(),
                Vector3.forward, -Vector3.up);
            arrowPreview.transform.position = tileLinePreview[tileLinePreview.Count - 1].myEntity.GetTileCoordinatesInVector3();
            arrowPreview.transform.eulerAngles = new Vector3(arrowPreview.transform.eulerAngles.x, 0, angle);
        }
    }

    public override void Revert()
    {
        // Each piece is null-checked because Revert may follow a preview, an execution, or
        // neither.
        if(lineRendererPreviewObject != null)
            GameObject.Destroy(lineRendererPreviewObject);

        if (phantomCommand != null)
            phantomCommand.Revert();

        for (int i = 0; i < healthPackCommands.Count; i++)
        {
            healthPackCommands[i].Revert();
        }

        if (movementCoroutine != null)
            attacker.StopCoroutine(movementCoroutine);

        // Restores the position recorded at construction, undoing both a previewed and an executed
        // pull.
        if (characterToMove != null)
            characterToMove.UpdateCharacterPositionInExecute(originalPosition);
    }
}
