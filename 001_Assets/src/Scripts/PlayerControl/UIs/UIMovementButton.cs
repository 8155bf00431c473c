/*
 * Movement action. On each refresh it clears the previous preview and updates the tiles the
 * selected character can reach. If the selected tile can be reached within the movements left, it
 * stores a CommandMove as the previewed action, draws its path with a line renderer and shows its
 * cost on the action bar. The line object and previewedAction live on the manager entity, so
 * DeleteActionPreview can remove both. Confirming a preview hands control to the manager's
 * executing state.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace PlayerControl {
    /// <summary>
    /// Movement action: previews the path of the selected character to the selected tile and moves it there when confirmed.
    /// </summary>
    public class UIMovementButton : PlayerUIAction {
        public override Sprite ActionSprite {
            get { return RepresentationPool.instance.GetUISpritesRepresentation(actionType.ToString()); }
        }

        /// <summary>
        /// Selectable while the character has at least one movement left this turn.
        /// </summary>
        public override bool CanBeSelected {
            get { return myPlayerControlManager.SelectedCharacter.MyCharacterEntity.RemainingMovementsInTurn > 0; }
        }

        public UIMovementButton(PlayerControlManager _myPlayerControl, UIActionButtonsTypes _actionType) : base(_myPlayerControl, _actionType) {
        }

        public override void OnPointerEnter() {
        }

        public override void OnPointerExit() {
        }

        public override void OnSelectAction() {
            OnRefreshStateFeedback();
        }

        /// <summary>
        /// Also clears the reachable-tile display, which OnRefreshStateFeedback rebuilds the next
        /// time the action is selected.
        /// </summary>
        public override void OnDeselectAction() {
            DeleteActionPreview();
            myPlayerControlManager.DeleteAvailableTilesForMovement();
        }

        /// <summary>
        /// Assumes previewedAction is set, which only happens when AddActionPreview accepted a
        /// path.
        /// </summary>
        public override void OnExecuteAction() {
            //Previewing the movement: the character walks to the tile and the state goes back to using the mecha
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction.commandToExecute.Preview();
            myPlayerControlManager.ConfirmPreviewedPlayerControlAction();
            myPlayerControlManager.StartExecutingPreviewState();
        }

        public override void OnRefreshStateFeedback() {
            DeleteActionPreview();
            myPlayerControlManager.UpdateAvailableTilesForMovement();
            AddActionPreview();
        }

        /// <summary>
        /// This sets the movement that the selected character will do if we confirm the turn action.
        /// </summary>
        public override void AddActionPreview() {
            myPlayerControlManager.DeletePlayerControlActionPreview();
            CharacterBehaviour character = myPlayerControlManager.SelectedCharacter;
            if (!myPlayerControlManager.CanCharacterMoveToSelectedTile(character)) {
                return;
            }

            TileBehaviour startTile = character.MyCharacterEntity.currentCharacterInfo.currentTile;
            List<TileBehaviour> path = myPlayerControlManager.currentLevelReferences.currentTileManager.CalculatePath(startTile, myPlayerControlManager.SelectedTile, false, true, false);
            // A path is rejected when none exists or when it has more tiles than the movements
            // left. With 3 movements left, a 4-tile path gives no preview, while a 3-tile path is
            // accepted.
            if (path == null || path.Count > character.MyCharacterEntity.RemainingMovementsInTurn) {
                return;
            }

            // The cost scales with path length: at 2 action points per tile, a 3-tile path costs
            // 6.
            PlayerControlAction controlAction = new PlayerControlAction(new CommandMove(character, path),
                character.MyCharacterEntity.MovementActionPointsCost * path.Count, this);
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = controlAction;

            //Drawing the path the character will follow
            GameObject lineRendererObject = GameObject.Instantiate(RepresentationPool.instance.prefab_MovementLineRenderer, myPlayerControlManager.transform);
            LineRenderer lineRenderer = lineRendererObject.GetComponent<LineRenderer>();
            // The start tile is point 0 and each path tile follows it, so a 2-tile path draws 3
            // points.
            lineRenderer.positionCount = path.Count + 1;
            lineRenderer.SetPosition(0, startTile.myEntity.GetTileCoordinatesInVector3());
            for (int i = 0; i < path.Count; i++) {
                lineRenderer.SetPosition(i + 1, path[i].myEntity.GetTileCoordinatesInVector3());
            }
            // Kept on the manager entity so DeleteActionPreview can destroy the line later.
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedMovementLineRendererObject = lineRendererObject;

            myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.
                AddActionBarActionPreview(controlAction, character.MyCharacterEntity.MaxActionPoints);
            Cursor.SetCursor(RepresentationPool.instance.uiSprMoveCursor, Vector2.zero, CursorMode.Auto);
        }

        public override void DeleteActionPreview() {
            if (myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction != null) {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.DeleteActionBarActionPreview();
                if (myPlayerControlManager.MyPlayerControlManagerEntity.previewedMovementLineRendererObject != null) {
                    GameObject.Destroy(myPlayerControlManager.MyPlayerControlManagerEntity.previewedMovementLineRendererObject);
                }
                myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = null;
            }
            // The default cursor is restored even when nothing was previewed, which undoes the
            // move cursor set by AddActionPreview.
            Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, Vector2.zero, CursorMode.Auto);
        }
    }
}
