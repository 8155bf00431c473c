/*
 * Pushes the character on the aimed tile away from the attacker, or with moveAttacker set moves
 * the attacker itself from its tile toward the aimed tile. The path is fixed once in the
 * constructor. Preview draws it, executes a CommandInstantiatePhantom and steps the character
 * through it in preview mode; Execute animates the real move in a coroutine run on the attacker.
 * With extraDamageIfCollisionWithUnits, a character next to the stopping tile on the extended line
 * is hit by an attack on both tiles, previewed or executed to match. Revert removes the preview
 * pieces and the collision attack and restores the recorded position.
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
 * Command to generate the command push.
 * It calculates the tiles that the aimed character can be pushed
 * and the movements of the character
 * 
 * attacker being the player that executes this action
 * maxPushMovement being the max tiles that the target is going to be pushed
 * characterToMove being the character we want to push
 */
public class PushCharacterCommand : Command
{
    private CharacterBehaviour attacker;
    private Vector2Int positionAiming;
    private int maxPushMovement;

    /// <summary>
    /// Seconds per tile; sets both the move speed (1 / 0.15 ≈ 6.7 units per second) and the
    /// duration Execute reports.
    /// </summary>
    private const float timePerMovement = .15f;
    private List<TileBehaviour> tileLine;
    private List<TileBehaviour> allTileLine;    //Used to store the tiles in the line + 1. Only used if extraDamageIfCollisionWithUnits is true
    /// <summary>
    /// The attack built when a collision is found, in Preview or in the coroutine; kept so Revert
    /// can undo it.
    /// </summary>
    private Command commandsToExecuteIfUnitCollision;
    private bool extraDamageIfCollisionWithUnits;
    private TileBehaviour aimedTile;
    /// <summary>
    /// When true the attacker is the one moved, along the direction from its own tile toward the
    /// aimed tile.
    /// </summary>
    private bool moveAttacker;
    private Vector2Int originalPosition;
    private CharacterBehaviour characterToMove;
    private Command phantomCommand;

    private Coroutine movementCoroutine;

    private GameObject lineRendererPreviewObject;

    private List<Command> healthPackCommands;

    public PushCharacterCommand(CharacterBehaviour _attacker, Vector2Int _positionAiming, int _maxPushMovement, bool _moveAttacker = false, bool _extraDamageIfCollisionWithUnits = false)
        : base(0f)
    {

        attacker = _attacker;
        positionAiming = _positionAiming;
        maxPushMovement = _maxPushMovement;
        moveAttacker = _moveAttacker;
        extraDamageIfCollisionWithUnits = _extraDamageIfCollisionWithUnits;

        tileLine = new List<TileBehaviour>();
        TileManagerEntity tileManagerEntity = attacker.currentLevelReferences.currentTileManager.myEntity;
        TileBehaviour attackerTile = attacker.MyCharacterEntity.currentCharacterInfo.currentTile;

        aimedTile = tileManagerEntity.GetTileInPosition(positionAiming);

        // Dash case: the path starts at the attacker's own tile, and the aimed tile is used only
        // to pick the direction.
        if (moveAttacker)
        {
            characterToMove = attacker;
            originalPosition = characterToMove.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
            tileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(attackerTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement));
        }

        if (!moveAttacker)
        {
            // Push case: the target is whoever stands on the aimed tile; if nobody does, or its
            // preview health is 0 or less, tileLine stays empty and nothing moves.
            characterToMove = aimedTile.myEntity.CharacterInTile;

            
            if (characterToMove != null)
            {
                originalPosition = characterToMove.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();

                if(characterToMove.GetHealthPreview() > 0)
                {
                    // The path starts at the aimed tile and goes away from the attacker, at most
                    // maxPushMovement tiles long.
                    tileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(aimedTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement));

                    if (extraDamageIfCollisionWithUnits)
                    {
                        // One tile longer than the push path, so it can reach past where the
                        // pushed character stops; the collision search only accepts neighbours
                        // that lie in this line.
                        allTileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(aimedTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement + 1, true, false, false, true));
                    }
                }
            }
                
        }

        
        healthPackCommands = new List<Command>();
    }

    /// <summary>
    /// Same as the first constructor except that the direction is measured from _initialPosition
    /// instead of the attacker's current tile, and a character cannot push itself;
    /// extraDamageIfCollisionWithUnits keeps its default false here, so no collision attack
    /// happens.
    /// </summary>
    public PushCharacterCommand(CharacterBehaviour _attacker, Vector2Int _initialPosition ,Vector2Int _positionAiming, int _maxPushMovement, bool _moveAttacker)
        : base(0f)
    {

        attacker = _attacker;
        positionAiming = _positionAiming;
        maxPushMovement = _maxPushMovement;
        moveAttacker = _moveAttacker;

        tileLine = new List<TileBehaviour>();
        TileManagerEntity tileManagerEntity = attacker.currentLevelReferences.currentTileManager.myEntity;
        TileBehaviour attackerTile = tileManagerEntity.GetTileInPosition(_initialPosition);

        aimedTile = tileManagerEntity.GetTileInPosition(positionAiming);

        if (moveAttacker)
        {
            characterToMove = attacker;
            // originalPosition is still the attacker's current position, so Revert returns it
            // there, not to _initialPosition.
            originalPosition = characterToMove.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
            tileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(attackerTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement));
        }

        if (!moveAttacker)
        {
            characterToMove = aimedTile.myEntity.CharacterInTile;

            if (characterToMove != null)
            {
                originalPosition = characterToMove.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();

                // The check against attacker keeps a push from targeting the attacker when it
                // stands on the aimed tile.
                if (characterToMove != attacker && characterToMove.GetHealthPreview() > 0)
                {
                    tileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(aimedTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement));
                
                    if (extraDamageIfCollisionWithUnits)
                    {
                        allTileLine = new List<TileBehaviour>(tileManagerEntity.CalculateTilesInLine(aimedTile, tileManagerEntity.ReturnDirection(attackerTile, aimedTile), maxPushMovement + 1, true, false, false, true));
                    }
                }
            }
        }

        healthPackCommands = new List<Command>();
    }

    public override void Execute()
    {
        // With an empty path nothing moves; otherwise executeTime becomes 0.15 s per tile, e.g. 4
        // tiles give 0.6 s.
        if (tileLine.Count > 0)
        {
            executeTime = timePerMovement * tileLine.Count;
            attacker.StartCoroutine(PushMovement());
        }
    }

    public override void Preview()
    {

        // A target with no preview health left gets no preview path, phantom or collision marker.
        if(tileLine.Count > 0 && characterToMove.MyCharacterEntity.CurrentHealthPreview > 0)
        {
            DrawLineRenderer();
            phantomCommand = new CommandInstantiatePhantom(0, characterToMove);

            phantomCommand.Execute();

            // The stopping tile; collision damage is checked around it.
            TileBehaviour tileObjective = tileLine[tileLine.Count - 1];

            for (int i = 0; i < tileLine.Count; i++)
            {
                // Stepping through every tile lets each tile along the way add to
                // healthPackCommands for Revert to undo.
                characterToMove.UpdateCharacterPositionInPreview(tileLine[i].myEntity.GetTileCoordinates(), ref healthPackCommands);
            }

            //If you have to create secondary damage, the color indicator appears
            if (extraDamageIfCollisionWithUnits)
            {
                // Takes the first neighbour of the stopping tile that holds a character other than
                // the attacker and lies on the extended line; the break means only that one is
                // attacked.
                for (int i = 0; i < tileObjective.myEntity.neighbours.Count; i++)
                {
                    if (tileObjective.myEntity.neighbours[i].myEntity.CharacterInTile != null && tileObjective.myEntity.neighbours[i].myEntity.CharacterInTile != attacker && allTileLine.Contains(tileObjective.myEntity.neighbours[i]))
                    {
                        List<TileBehaviour> tilesToDamage = new List<TileBehaviour>();
                        tilesToDamage.Add(tileObjective.myEntity.neighbours[i]);
                        tilesToDamage.Add(tileObjective);

                        // The attack covers the neighbour's tile and the stopping tile and is
                        // aimed at the neighbour's coordinates.
                        commandsToExecuteIfUnitCollision = new Modules.Commands.ModuleAttackInPositionCommand(0, tilesToDamage, attacker, tileObjective.myEntity.neighbours[i].myEntity.GetTileCoordinates());

                        // Only previewed here; PushMovement runs the same search and executes the
                        // attack after the move.
                        commandsToExecuteIfUnitCollision.Preview();

                        break;
                    }
                }
            }
        }
        
    }
    private IEnumerator PushMovement() 
    { 
        int currentTile = 0;
        TileBehaviour tileObjective = null;

        // A character with no preview health left is not moved, but the game-end check is still
        // queued.
        if(characterToMove.MyCharacterEntity.CurrentHealthPreview > 0)
        {
            
            while (currentTile < tileLine.Count)
            {

                float step = 1 / timePerMovement * Time.deltaTime; // calculate distance to move
                tileObjective = tileLine[currentTile];
                characterToMove.transform.position = Vector3.MoveTowards(characterToMove.transform.position, tileObjective.myEntity.GetTileCoordinatesInVector3(), step);

                // Within 0.1 units the tile counts as reached: the logical position is updated and
                // the next tile becomes the target.
                if (Vector3.Distance(characterToMove.transform.position, tileObjective.myEntity.GetTileCoordinatesInVector3()) < .1f)
                {
                    characterToMove.UpdateCharacterPositionInExecute(tileObjective.myEntity.GetTileCoordinates());
                    currentTile++;
                }

                yield return new WaitForEndOfFrame();
            }

            // Runs once the last tile is reached, with the same rule as Preview, so the executed
            // attack matches what was shown.
            if (extraDamageIfCollisionWithUnits)
            {
                for (int i = 0; i < tileObjective.myEntity.neighbours.Count; i++)
                {
                    if (tileObjective.myEntity.neighbours[i].myEntity.CharacterInTile != null && tileObjective.myEntity.neighbours[i].myEntity.CharacterInTile != attacker && allTileLine.Contains(tileObjective.myEntity.neighbours[i]))
                    {
                        List<TileBehaviour> tilesToDamage = new List<TileBehaviour>();
                        tilesToDamage.Add(tileObjective.myEntity.neighbours[i]);
                        tilesToDamage.Add(tileObjective);

                        commandsToExecuteIfUnitCollision = new Modules.Commands.ModuleAttackInPositionCommand(0, tilesToDamage, attacker, tileObjective.myEntity.neighbours[i].myEntity.GetTileCoordinates());
                        commandsToExecuteIfUnitCollision.Execute();

                        break;
                    }
                }
            }
        }

        // Queued after the move and any collision attack so the game-end check sees their result.
        attacker.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandDetectIfGameHasEnded(attacker.currentLevelReferences.currentLevelManager));
    }

    void DrawLineRenderer()
    {
        if(tileLine.Count > 0)
        {

            List<TileBehaviour> tileLinePreview = new List<TileBehaviour>(tileLine);

            // Parented under the level manager of the character being moved.
            lineRendererPreviewObject = GameObject.Instantiate(RepresentationPool.instance.prefab_aimPrevisualizationMovementLineRenderer, characterToMove.currentLevelReferences.currentLevelManager.transform);
            LineRenderer lineRenderer = lineRendererPreviewObject.GetComponent<LineRenderer>();

            // Prepending the mover's current tile makes the line start at the character and
            // guarantees at least two points for the arrow angle.
            tileLinePreview.Insert(0, characterToMove.MyCharacterEntity.currentCharacterInfo.currentTile);

            lineRenderer.positionCount = tileLinePreview.Count;

            for(int i = 0; i < tileLinePreview.Count; i++)
            {
                lineRenderer.SetPosition(i, tileLinePreview[i].myEntity.GetTileCoordinatesInVector3());
            }


            SpriteRenderer arrowPreview = lineRendererPreviewObject.GetComponentInChildren<SpriteRenderer>();
            // Signed angle between the last segment's backward vector and world forward, around
            // the downward axis; used as the arrow's Z rotation at the final tile.
            float angle = Vector3.SignedAngle(tileLinePreview[tileLinePreview.Count - 2].myEntity.GetTileCoordinatesInVector3() - tileLinePreview[tileLinePreview.Count -1].myEntity.GetTileCoordinatesInVector3(),
                Vector3.forward, -Vector3.up);
            arrowPreview.transform.position = tileLinePreview[tileLinePreview.Count - 1].myEntity.GetTileCoordinatesInVector3();
            arrowPreview.transform.eulerAngles = new Vector3(arrowPreview.transform.eulerAngles.x, 0, angle);
        }
    }

    public override void Revert()
    {
        // Each piece is null-checked because Revert may follow a preview, an execution, or
        // neither.
        if (lineRendererPreviewObject != null)
            GameObject.Destroy(lineRendererPreviewObject);

        if (phantomCommand != null)
            phantomCommand.Revert();

        for(int i = 0; i < healthPackCommands.Count; i++)
        {
            healthPackCommands[i].Revert();
        }

        if (movementCoroutine != null)
            attacker.StopCoroutine(movementCoroutine);

        if (characterToMove != null)
            characterToMove.UpdateCharacterPositionInExecute(originalPosition);

        // Undoes the collision attack whether it was only previewed or executed.
        if(commandsToExecuteIfUnitCollision != null)
        {
            commandsToExecuteIfUnitCollision.Revert();
        }
    }
}
