/*
 * Moves a character along a tile path, with a previewed walk that can be undone. The constructor
 * copies the path and precomputes the action point cost, the starting grid position and a heat
 * command scaled by path length. Preview charges points, draws the path line and arrow, starts a
 * coroutine that walks the model tile by tile while collecting health pack commands, and creates a
 * phantom. Revert undoes each of those and snaps back to the start. Execute moves the character
 * for real and adds heat, except for mechas whose pilot has one specific ID.
 */
using System.Collections;
using System.Collections.Generic;
using Characters;
using Modules;
using Modules.Commands;
using UnityEngine;

namespace Characters
{
    public class CommandMove : Command
    {
        CharacterBehaviour characterBehaviour;
        List<TileBehaviour> characterPath;
        int pathLenght;
        int actionPointsToUse;
        Vector2Int originalPosition;
        Command phantomCommand;
        /// <summary>
        /// Used only to compute the preview execute time; the coroutine's walking speed is set
        /// separately.
        /// </summary>
        const float timePerMovement = 0.01f;
        float initialRotation;
        Coroutine movementPreviewCoroutine;
        GameObject lineRendererPreviewObject;
        /// <summary>
        /// Arrow of the previous move preview, hidden while this one is shown and restored by
        /// DeleteLineRenderer.
        /// </summary>
        GameObject deactivatedLastLineRendererArrow;
        GameObject createdSphere;
        Command heatCommand;
        Mechas.MechaBehaviour characterAsMecha;
        /// <summary>
        /// Filled by the preview coroutine through UpdateCharacterPositionInPreview and reverted in
        /// Revert.
        /// </summary>
        List<Command> healthPackCommands;
        List<Command> currentTurnPreviewedCommands;
        int moveActionsPreviewedCounter;

        public CommandMove(CharacterBehaviour _characterBehaviour, List<TileBehaviour> newPath) : base(0.4f)
        {
            characterBehaviour = _characterBehaviour;
            // Copied so later changes to the caller's list do not affect this command.
            characterPath = new List<TileBehaviour>(newPath);
            pathLenght = characterPath.Count;
            // Cost and heat grow linearly with tiles. For example, 2 points per tile over 3 tiles
            // gives 6 points for Revert to refund.
            actionPointsToUse = characterBehaviour.MyCharacterEntity.MovementActionPointsCost * pathLenght;
            originalPosition = _characterBehaviour.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
            characterAsMecha = characterBehaviour as Mechas.MechaBehaviour;
            heatCommand = new AddHeatToCharacterCommand(0f, _characterBehaviour, characterBehaviour.MyCharacterEntity.MovementHeatToAddPerTile * pathLenght);
            healthPackCommands = new List<Command>();
        }
        public override void Execute()
        {
            if (characterBehaviour.GetHealthPreview() > 0)
            {
                //INICIO AÑADIDO PARA QUE FUNCIONE EL ARTE gesture_move
                characterBehaviour.currentLevelReferences.currentLevelManager.ExecuteCommandInstantiately(new RotateCharacterTorsoCommand(0f, characterBehaviour,0f,300f));
                //FIN
                characterBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(characterBehaviour.gameObject);
                // Extends the base 0.4 execute time by path length divided by the character's
                // movement velocity.
                executeTime += pathLenght / characterBehaviour.MyCharacterEntity.characterMovementVelocity;
                characterBehaviour.MoveCharacter(characterPath);
                // Non-mechas always take heat, and mechas take it unless their pilot has this
                // specific ID. Preview and Revert apply the same test.
                if (characterAsMecha == null || (characterAsMecha != null && characterAsMecha.MyMechaEntity.EquippedPilot.ID != "pilot_LiuMin"))
                {
                    heatCommand.Execute();
                }
                // Only mechas add walked tiles to the player statistics.
                if (characterAsMecha != null)
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTileWalked(characterPath.Count);
                }
            }
        }
        public override void Preview()
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("mechaMovement_ID", 1); 
            DrawLineRenderer();

            characterBehaviour.MyCharacterEntity.MovementRemoveActionPoints(pathLenght); //QUITAR PUNTOS
            characterBehaviour.RefreshUI();

            initialRotation = characterBehaviour.GetCharacterCurrentRotation();
            // For example, 3 tiles give 3 / 0.01 + 0.5 = 300.5.
            previewExecuteTime = pathLenght / timePerMovement + 0.5f;
            // The coroutine is kept so Revert can stop it before resetting the position. Otherwise
            // it would keep moving the model on later frames.
            movementPreviewCoroutine = characterBehaviour.StartCoroutine(MovementPreviewCoroutine());

            phantomCommand = new CommandInstantiatePhantom(0f, characterBehaviour);
            phantomCommand.Execute();

            // The pilot info panel is shown only when no move is counted among this turn's
            // commands.
            if (characterAsMecha != null && characterAsMecha.MyMechaEntity.EquippedPilot.ID == "pilot_LiuMin" && GetNumberOfMovementActionsPreviewed() == 0)
            {
                characterAsMecha.currentLevelReferences.currentUIManager.ActivateBorderPilotInfoPanel();
            }

            if (characterAsMecha == null || (characterAsMecha != null && characterAsMecha.MyMechaEntity.EquippedPilot.ID != "pilot_LiuMin"))
            {
                if (characterAsMecha != null)
                {
                    // Cleared only for mechas that take movement heat.
                    characterAsMecha.MyMechaEntity.noMovementForPilot = false;
                }
                heatCommand.Preview();
            }
        }
        IEnumerator MovementPreviewCoroutine()
        {
            int currentTile = 0;

            TileBehaviour currTileBehaviour = null;

            //ROTACIÓN DEL PERSONAJE A LA PRIMERA POSICIÓN DEL MOVIMIENTO
            characterBehaviour.RotateCharacterFacingPosition(characterPath[0].myEntity.GetTileCoordinatesInVector3());

            while (currentTile < characterPath.Count)
            {
                // Each frame moves the model up to 100 * deltaTime units toward the current tile.
                float moveCharacterWithDeltaTime = 100f * Time.deltaTime;

                currTileBehaviour = characterPath[currentTile];

                //POSICIÓN DEL PERSONAJE ACTUALIZADA
                characterBehaviour.transform.position = Vector3.MoveTowards(characterBehaviour.transform.position, currTileBehaviour.myEntity.GetTileCoordinatesInVector3(), moveCharacterWithDeltaTime);

                // Within 0.1 units the tile counts as reached: the preview position updates, which
                // may add health pack commands, and the model turns toward the next tile.
                if (Vector3.Distance(characterBehaviour.transform.position, currTileBehaviour.myEntity.GetTileCoordinatesInVector3()) < 0.1f)
                {

                    //ACTUALIZAR POSICIÓN DEL PERSONAJE
                    characterBehaviour.UpdateCharacterPositionInPreview(currTileBehaviour.myEntity.GetTileCoordinates(), ref healthPackCommands);

                    currentTile++;
                    //ROTACIÓN DEL PERSONAJE A LA SIGUIENTE POSICIÓN 
                    if (currentTile < characterPath.Count)
                    {
                        characterBehaviour.RotateCharacterFacingPosition(characterPath[currentTile].myEntity.GetTileCoordinatesInVector3());
                    }

                }
                yield return new WaitForEndOfFrame();
            }
            // Player control returns to the selected mecha once the last tile is reached.
            characterBehaviour.currentLevelReferences.currentPlayerControl.StartPlayerControlUsingSelectedMechaState();
        }

        public override void Revert()
        {
            characterBehaviour.currentLevelReferences.currentPlayerControl.StartPlayerControlUsingSelectedMechaState();
            characterBehaviour.MyCharacterEntity.AddActionPoints(actionPointsToUse); //AÑADIR PUNTOS PREVIEW
            characterBehaviour.RefreshUI();
            // Reapplies the rotation captured at the start of Preview.
            characterBehaviour.RotateCharacterByAngle(initialRotation); //DEVOLVER POSICIÓN ROTACIÓN

            if (movementPreviewCoroutine != null)
            {
                characterBehaviour.StopCoroutine(movementPreviewCoroutine); //REVERT COROUTINE DE MOVIMIENTO
            }

            // Health pack effects picked up during the preview walk are undone before the position
            // is restored.
            for (int i = 0; i < healthPackCommands.Count; i++)
            {
                healthPackCommands[i].Revert();
            }

            if (phantomCommand != null)
            {
                phantomCommand.Revert();
            }

            // Restores the grid position saved in the constructor.
            characterBehaviour.UpdateCharacterPositionInExecute(originalPosition); //REVERT POSITION
            DeleteLineRenderer();

            // Hides the panel again when no move is counted for this turn.
            if (characterAsMecha != null && characterAsMecha.MyMechaEntity.EquippedPilot.ID == "pilot_LiuMin" && GetNumberOfMovementActionsPreviewed() == 0)
            {
                characterAsMecha.currentLevelReferences.currentUIManager.DeactivateBorderPilotInfoPanel();
            }

            if (characterAsMecha == null || (characterAsMecha != null && characterAsMecha.MyMechaEntity.EquippedPilot.ID != "pilot_LiuMin"))
            {
                heatCommand.Revert();
            }
        }
        public int GetNumberOfMovementActionsPreviewed()
        {
            // Counts CommandMove entries in a copy of the current turn's commands. The copy and
            // the count are also left in fields.
            currentTurnPreviewedCommands = new List<Command>(characterBehaviour.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity.GetActualTurnCommands());
            moveActionsPreviewedCounter = 0;
            foreach (Command command in currentTurnPreviewedCommands)
            {
                if (command is CommandMove)
                {
                    moveActionsPreviewedCounter++;
                }
            }
            return moveActionsPreviewedCounter;
        }
        void DrawLineRenderer()
        {
            // If an earlier move preview left an arrow, that arrow is hidden and a sphere marks
            // its spot, so chained moves show one path with a single arrow at the end.
            if (characterBehaviour.currentLevelReferences.currentPlayerControl.lastLineRendererArrow != null)
            {
                GameObject currentRendererArrowToDelete = characterBehaviour.currentLevelReferences.currentPlayerControl.lastLineRendererArrow;
                createdSphere = GameObject.Instantiate(RepresentationPool.instance.prefab_MovementPreviewSphere, currentRendererArrowToDelete.transform.position, Quaternion.identity, currentRendererArrowToDelete.transform.parent);
                deactivatedLastLineRendererArrow = currentRendererArrowToDelete;
                deactivatedLastLineRendererArrow.SetActive(false);
            }

            List<TileBehaviour> pathToMove = new List<TileBehaviour>(characterPath);
            lineRendererPreviewObject = GameObject.Instantiate(RepresentationPool.instance.prefab_MovementPreviewLineRenderer, characterBehaviour.currentLevelReferences.currentLevelManager.transform);
            LineRenderer movementPreview = lineRendererPreviewObject.GetComponent<LineRenderer>();
            // The current tile goes first so the line starts under the character. A one-tile path
            // therefore still yields two points.
            pathToMove.Insert(0, characterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile);
            movementPreview.positionCount = pathToMove.Count;
            for (int i = 0; i < pathToMove.Count; i++)
            {
                movementPreview.SetPosition(i, pathToMove[i].myEntity.GetTileCoordinatesInVector3());
            }

            SpriteRenderer arrowInMechaMovementPreview = lineRendererPreviewObject.GetComponentInChildren<SpriteRenderer>();
            // The arrow angle comes from the last segment. The direction from the final tile back
            // to the one before it is measured against world forward around the downward axis and
            // then applied as the z rotation.
            float signedAngle = Vector3.SignedAngle(pathToMove[pathToMove.Count - 2].myEntity.GetTileCoordinatesInVector3() - pathToMove[pathToMove.Count - 1].myEntity.GetTileCoordinatesInVector3(), Vector3.forward, -Vector3.up);
            arrowInMechaMovementPreview.transform.position = pathToMove[pathToMove.Count - 1].myEntity.GetTileCoordinatesInVector3();
            arrowInMechaMovementPreview.transform.eulerAngles = new Vector3(arrowInMechaMovementPreview.transform.eulerAngles.x, 0, signedAngle);
            // This arrow becomes the one the next move preview hides.
            characterBehaviour.currentLevelReferences.currentPlayerControl.lastLineRendererArrow = arrowInMechaMovementPreview.gameObject;
        }

        void DeleteLineRenderer()
        {
            // Gives the previous arrow back to player control and shows it again, undoing
            // DrawLineRenderer.
            if (deactivatedLastLineRendererArrow != null)
            {
                characterBehaviour.currentLevelReferences.currentPlayerControl.lastLineRendererArrow = deactivatedLastLineRendererArrow;
                deactivatedLastLineRendererArrow.SetActive(true);
            }
            if (createdSphere != null)
            {
                GameObject.Destroy(createdSphere);
            }
            if (lineRendererPreviewObject != null)
            {
                GameObject.Destroy(lineRendererPreviewObject);
            }
        }
    }
}
