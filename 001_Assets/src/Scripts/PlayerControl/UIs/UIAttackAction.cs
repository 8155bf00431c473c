/*
 * Player action for attacking that has no preview or execution of its own. It passes each execute,
 * refresh and preview call to whichever module button is selected in the AttackModeUI, and does
 * nothing when none is selected. Selecting the action shows the module buttons and picks the first
 * one. Deselecting drops the selected module and hides the buttons again.
 */
using UnityEngine;

namespace PlayerControl {
    /// <summary>
    /// Attack action: opens the module buttons (weapon and ability); the selected module does the previews and the attack.
    /// </summary>
    public class UIAttackAction : PlayerUIAction {
        /// <summary>
        /// Read through the UI manager on every access rather than cached, so it follows whatever
        /// attack mode UI the level currently holds.
        /// </summary>
        AttackModeUI AttackModeUI {
            get { return myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI; }
        }

        public override Sprite ActionSprite {
            get { return RepresentationPool.instance.GetUISpritesRepresentation(actionType.ToString()); }
        }

        /// <summary>
        /// True as soon as one module button can be selected. With no module buttons, or none
        /// selectable, the attack action cannot be chosen.
        /// </summary>
        public override bool CanBeSelected {
            get {
                for (int i = 0; i < AttackModeUI.modulesButtons.Count; i++) {
                    if (AttackModeUI.modulesButtons[i].CanBeSelected) {
                        return true;
                    }
                }
                return false;
            }
        }

        public UIAttackAction(PlayerControlManager _myPlayerControl, UIActionButtonsTypes _actionType) : base(_myPlayerControl, _actionType) {
        }

        public override void OnPointerEnter() {
        }

        public override void OnPointerExit() {
        }

        public override void OnSelectAction() {
            AttackModeUI.ShowModulesButton(true);
            AttackModeUI.SelectFirstModule();
        }

        public override void OnDeselectAction() {
            // The module is deselected before the buttons are hidden, and the reference is cleared
            // so later execute or preview calls find no module and skip.
            if (AttackModeUI.selectedUIModuleButton != null) {
                AttackModeUI.selectedUIModuleButton.OnButtonDeselect();
                AttackModeUI.selectedUIModuleButton = null;
            }
            AttackModeUI.ShowModulesButton(false);
        }

        public override void OnExecuteAction() {
            if (AttackModeUI.selectedUIModuleButton != null) {
                AttackModeUI.selectedUIModuleButton.OnButtonExecuteAction();
            }
        }

        public override void OnRefreshStateFeedback() {
            if (AttackModeUI.selectedUIModuleButton != null) {
                AttackModeUI.selectedUIModuleButton.RefreshStateFeedback();
            }
        }

        public override void AddActionPreview() {
            if (AttackModeUI.selectedUIModuleButton != null) {
                AttackModeUI.selectedUIModuleButton.AddActionPreview();
            }
        }

        public override void DeleteActionPreview() {
            if (AttackModeUI.selectedUIModuleButton != null) {
                AttackModeUI.selectedUIModuleButton.DeleteActionPreview();
            }
        }
    }
}
