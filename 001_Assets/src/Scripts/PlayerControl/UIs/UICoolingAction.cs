/*
 * Cooling action for the selected character. Its preview is a PlayerControlAction wrapping a
 * CommandUseCoolingAction, priced at the character's cooling cost and shown on the action bar. The
 * preview is kept in the manager entity's previewedAction. Executing it runs the command's
 * Preview, confirms it with the manager, and then refreshes, so a new preview is built straight
 * away.
 */
using Characters;
using UnityEngine;

namespace PlayerControl {
    /// <summary>
    /// Cooling action: the selected character spends action points to lose half of its heat.
    /// </summary>
    public class UICoolingAction : PlayerUIAction {
        public override Sprite ActionSprite {
            get { return RepresentationPool.instance.GetUISpritesRepresentation(actionType.ToString()); }
        }

        /// <summary>
        /// Read from the character entity. AddActionPreview checks it again, so no preview is built
        /// while cooling is unavailable.
        /// </summary>
        public override bool CanBeSelected {
            get { return myPlayerControlManager.SelectedCharacter.MyCharacterEntity.CanUseCoolingAction; }
        }

        public UICoolingAction(PlayerControlManager _myPlayerControl, UIActionButtonsTypes _actionType) : base(_myPlayerControl, _actionType) {
        }

        public override void OnPointerEnter() {
        }

        public override void OnPointerExit() {
        }

        public override void OnSelectAction() {
            OnRefreshStateFeedback();
        }

        public override void OnDeselectAction() {
            DeleteActionPreview();
        }

        /// <summary>
        /// Expects previewedAction to have been set by AddActionPreview. The command's Preview runs
        /// before the manager confirms the action.
        /// </summary>
        public override void OnExecuteAction() {
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction.commandToExecute.Preview();
            myPlayerControlManager.ConfirmPreviewedPlayerControlAction();
            //Cooling has no animation to wait for: the next cooling can be previewed at once
            myPlayerControlManager.RefreshCurrentStateFeedback();
        }

        /// <summary>
        /// The old preview is removed first so only one previewed action and one bar preview exist.
        /// The new preview is then built from the character's current state.
        /// </summary>
        public override void OnRefreshStateFeedback() {
            DeleteActionPreview();
            AddActionPreview();
        }

        public override void AddActionPreview() {
            myPlayerControlManager.DeletePlayerControlActionPreview();
            if (!CanBeSelected) {
                return;
            }

            CharacterBehaviour character = myPlayerControlManager.SelectedCharacter;
            PlayerControlAction controlAction = new PlayerControlAction(new CommandUseCoolingAction(0f, character),
                character.MyCharacterEntity.CoolingActionPointsCost, this);
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = controlAction;
            myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.
                AddActionBarActionPreview(controlAction, character.MyCharacterEntity.MaxActionPoints);
        }

        /// <summary>
        /// Only touches the bar when an action is previewed, so calling it twice, or with nothing
        /// previewed, does nothing.
        /// </summary>
        public override void DeleteActionPreview() {
            if (myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction != null) {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.DeleteActionBarActionPreview();
                myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = null;
            }
        }
    }
}
