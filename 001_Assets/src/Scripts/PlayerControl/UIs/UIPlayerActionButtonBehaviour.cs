using UnityEngine;
using UnityEngine.UI;
using System;

namespace PlayerControl {
    /// <summary>
    /// Per-button behaviour. UIPlayerActionButtonBehaviour creates one from its buttonType and
    /// forwards every pointer, select and execute event to it.
    /// </summary>
    public abstract class PlayerUIAction {
        protected PlayerControlManager myPlayerControlManager;
        /// <summary>
        /// The UI type assigned to this action
        /// </summary>
        public UIActionButtonsTypes actionType;
        /// <summary>
        /// Returns true if we can select this action
        /// </summary>
        public abstract bool CanBeSelected { get;  }
        /// <summary>
        /// This returns the sprite this player action has in it.
        /// </summary>
        public abstract Sprite ActionSprite { get; }

        /// <summary>
        /// This is called when we pass our mouse over the action.
        /// Useful for showing a tooltip.
        /// </summary>
        public abstract void OnPointerEnter();
        /// <summary>
        /// This is called when we stop passing our mouse over this action button.
        /// </summary>
        public abstract void OnPointerExit();
        /// <summary>
        /// This is called when an action is selected by the player.
        /// </summary>
        public abstract void OnSelectAction();
        /// <summary>
        /// This is called when an actions is deselected by the player.
        /// </summary>
        public abstract void OnDeselectAction();
        /// <summary>
        /// This is called when we have to execute this action
        /// </summary>
        public abstract void OnExecuteAction();
        /// <summary>
        /// This gets called each time we have to refresh the state feedback of the game, for example when the player move to a different tile,
        /// so this gets called in different scenarios.
        /// </summary>
        public abstract void OnRefreshStateFeedback();
        /// <summary>
        /// This adds an action preview 
        /// </summary>
        public abstract void AddActionPreview();
        /// <summary>
        /// This deletes the previewed action of this UIAction in the playerControllerManager
        /// </summary>
        public abstract void DeleteActionPreview();

        public PlayerUIAction(PlayerControlManager _myPlayerControl, UIActionButtonsTypes _actionType) {
            myPlayerControlManager = _myPlayerControl;
            actionType = _actionType;
        }
    }

    /// <summary>
    /// Shared by the weapon and ability buttons; moduleToSelect picks which equipped module the
    /// checks and SelectModule use.
    /// </summary>
    public class UIModuleAction : PlayerUIAction {
        /// <summary>
        /// The int that represents the module to select
        /// 0 -> weapon
        /// 1 -> ability
        /// </summary>
        int moduleToSelect;
        /// <summary>
        /// The module entity represented in this action
        /// </summary>
        Modules.ModuleEntity moduleInAction;

        /// <summary>
        /// The sprite is looked up by the module's ID, so two modules with the same ID show the
        /// same icon.
        /// </summary>
        public override Sprite ActionSprite
        {
            get { return RepresentationPool.instance.GetMechaUISprites(moduleInAction.ID); }
        }

        /// <summary>
        /// The weapon branch compares against the weapon cost. Every other value goes down the
        /// ability path, which casts to MechaBehaviour, so it requires the selected character to be
        /// a mecha. The "mod_EmergencyDron" ability also needs the mecha not to be overheated in
        /// preview. For example, 3 current points against a cost of 2 is selectable unless that
        /// flag is set.
        /// </summary>
        public override bool CanBeSelected { get
            {
                if(moduleToSelect == 0) {
                    return myPlayerControlManager.SelectedCharacter.MyCharacterEntity.CurrentActionPoints >=
            myPlayerControlManager.SelectedCharacter.MyCharacterEntity.equippedWeaponEntity.ActionPointsCost;
                }
                Characters.Mechas.MechaBehaviour m = myPlayerControlManager.SelectedCharacter as Characters.Mechas.MechaBehaviour;
                if (m.MyMechaEntity.equippedAbilityEntity.ID == "mod_EmergencyDron") {
                    return myPlayerControlManager.SelectedCharacter.MyCharacterEntity.CurrentActionPoints >=
                               m.MyMechaEntity.equippedAbilityEntity.ActionPointsCost && !m.MyMechaEntity.IsOverheatedInPreview;
                }
                return myPlayerControlManager.SelectedCharacter.MyCharacterEntity.CurrentActionPoints >=
                    m.MyMechaEntity.equippedAbilityEntity.ActionPointsCost;
            }
        }
        public UIModuleAction(PlayerControlManager _myPlayerControl, int _moduleToSelect, Modules.ModuleEntity _moduleInAction, UIActionButtonsTypes _actionType) : base(_myPlayerControl, _actionType) {
            moduleToSelect = _moduleToSelect;
            moduleInAction = _moduleInAction;
        }


        public override void OnPointerEnter()
        {
        }

        public override void OnPointerExit()
        {
        }

        /// <summary>
        /// SelectModule must run first. The info panel reads ActiveModuleEntity, and the feedback
        /// refresh recomputes range and effect tiles for whichever module is now active.
        /// </summary>
        public override void OnSelectAction()
        {
            Characters.Mechas.MechaBehaviour master = myPlayerControlManager.SelectedCharacter as Characters.Mechas.MechaBehaviour;
            master.SelectModule(moduleToSelect);
            //Refreshing the module info panel when the module changed
            myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshModuleInfo(master.MyCharacterEntity.ActiveModuleEntity);
            //Refreshing state feedback
            OnRefreshStateFeedback();
        }

        /// <summary>
        /// Undoes everything OnRefreshStateFeedback set up: the preview, the range and effect
        /// tiles, and the torso rotation.
        /// </summary>
        public override void OnDeselectAction()
        {
            DeleteActionPreview();
            myPlayerControlManager.DeleteAvailableTilesInModuleRange();
            myPlayerControlManager.DeleteTilesWhereModuleHasEffect();
            myPlayerControlManager.SelectedCharacter.ResetCharacterTorsoRotation();
        }

        /// <summary>
        /// Requires previewedAction to be set, so a preview must have been built by
        /// AddActionPreview. The order is preview the command, move it into the confirmed actions,
        /// then enter the executing-preview state. That state's OnEnter clears tile statuses and
        /// disables end turn.
        /// </summary>
        public override void OnExecuteAction()
        {
            //Previewing the command we have in our player controller previewed action
            myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction.commandToExecute.Preview();

            //Sending this action to the character commands stack
            myPlayerControlManager.ConfirmPreviewedPlayerControlAction();

            //Display the feedback for executing the previewed state
            myPlayerControlManager.StartExecutingPreviewState();
        }

        /// <summary>
        /// The old preview is deleted first so a stale action-bar entry and cursor never survive.
        /// Range and effect tiles are updated before AddActionPreview because it tests
        /// availableTilesInModuleRange to choose the cursor.
        /// </summary>
        public override void OnRefreshStateFeedback()
        {
            //Deleting the actual previewed action
            DeleteActionPreview();
            //Refreshing the character torso lookAt if there is a selected tile
            if (myPlayerControlManager.SelectedTile != null) {
                myPlayerControlManager.SelectedCharacter.RotateCharacterTorsoFacingPosition(myPlayerControlManager.SelectedTile.myEntity.GetTileCoordinatesInVector3());
            } else {
                myPlayerControlManager.SelectedCharacter.ResetCharacterTorsoRotation();
            }
            //Refreshing the range of the module we want to use
            myPlayerControlManager.UpdateAvailableTilesInModuleRange();
            //Refreshing the tile where the module we want to use has effect in
            myPlayerControlManager.UpdateTilesWhereModuleHasEffect();
            //Getting the action we are previewing with the new refreshed state feedback    
            AddActionPreview();
        }

        /// <summary>
        /// This sets the attack action that the selected character will execute if we confirm the turn action.
        /// </summary>
        public override void AddActionPreview()
        {
            //Deleting the previewed action because we override it!
            myPlayerControlManager.DeletePlayerControlActionPreview();
            // A preview is built only when the manager reports that the attack can land on the
            // selected tile. Its cost is the character's current attack cost, not the module's
            // ActionPointsCost.
            if (myPlayerControlManager.CanSelectedCharacterAttackOnSelectedTile()) {
                int npa = myPlayerControlManager.SelectedCharacter.MyCharacterEntity.CurrentCharacterAttackActionPointsCost;
                PlayerControlAction controlAction =
                    new PlayerControlAction(new Characters.CommandAttack(0, myPlayerControlManager.SelectedCharacter,
                    myPlayerControlManager.SelectedTile.myEntity.GetTileCoordinates()), npa, this);
                //Setting our new preview action in player controller manager
                myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = controlAction;
                //Refreshing the information about the cost of the action using a free slot in the action bar.
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.
                AddActionBarActionPreview(controlAction, myPlayerControlManager.SelectedCharacter.MyCharacterEntity.MaxActionPoints);
                //Changing the cursor to attack mode to display more feedback about what the player can do with this state.
                Cursor.SetCursor(RepresentationPool.instance.uiSprAttackCursor, new Vector2(0, 0), CursorMode.Auto);
            } else if (myPlayerControlManager.MyPlayerControlManagerEntity.availableTilesInModuleRange.Contains(myPlayerControlManager.SelectedTile)) {
                // The tile is in range but the attack is not possible. Outside the range, no
                // branch sets a cursor here, so whatever the caller left in place remains.
                Cursor.SetCursor(RepresentationPool.instance.uiSprCanNotAttackCursor, new Vector2(0, 0), CursorMode.Auto);
            }
        }

        /// <summary>
        /// Can be called with no preview: then only the cursor is reset to default. The action-bar
        /// entry and line renderer are removed only when a preview exists.
        /// </summary>
        public override void DeleteActionPreview()
        {
            if (myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction != null) {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.DeleteActionBarActionPreview();
                //Deleting the line renderer we have instantiated for the previewed action
                if (myPlayerControlManager.MyPlayerControlManagerEntity.previewedMovementLineRendererObject != null) {
                    UnityEngine.GameObject.Destroy(myPlayerControlManager.MyPlayerControlManagerEntity.previewedMovementLineRendererObject);
                }
                myPlayerControlManager.MyPlayerControlManagerEntity.previewedAction = null;
            }
            //Setting the default cursor because we have eliminated the attack feedback
            Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, new Vector2(0, 0), CursorMode.Auto);
        }
    }



    /// <summary>
    /// Uses attackModeUI.selectedUIModuleButton, a slot separate from selectedUIActionButton, so
    /// switching modules does not deselect the general action button.
    /// </summary>
    public class UIModuleButtonBehaviour : UIPlayerActionButtonBehaviour {
        [SerializeField] protected Image actionImage;
        [SerializeField] GameObject buttonParent;

        /// <summary>
        /// base.Init must come first because it creates actionInButton, which the sprite line
        /// reads. The tooltip is set up only for weapon and ability buttons, and the cast assumes
        /// the selected character is a mecha.
        /// </summary>
        public override void Init(AttackModeUI _attackModeUI, PlayerControlManager _playerControlManager) {
            base.Init(_attackModeUI, _playerControlManager);
            //Get the image of the current module equipped.
            actionImage.sprite = actionInButton.ActionSprite;

            //Init the damage information tool tip with the module used
            Characters.Mechas.MechaBehaviour master = _playerControlManager.SelectedCharacter as Characters.Mechas.MechaBehaviour;
            //Getting mecha
            if (buttonType == UIActionButtonsTypes.weapon) {
                GetComponent<ModuleDescriptionTooltip>().Init(master.MyMechaEntity.equippedWeaponEntity);
            } else if (buttonType == UIActionButtonsTypes.ability) {
                GetComponent<ModuleDescriptionTooltip>().Init(master.MyMechaEntity.equippedAbilityEntity);
            }
        }

        /// <summary>
        /// The previous module button is deselected before this one is stored. Selecting the same
        /// button again therefore runs OnDeselectAction, then OnSelectAction. The 1.25 scale marks
        /// the selection and is reset to 1.0 in OnButtonDeselect.
        /// </summary>
        public override void OnButtonSelect() {
            if (CanBeSelected) {
                SoundManager.Instance.PlaySound("UI_ModuleChange_sound", false);
                if (attackModeUI.selectedUIModuleButton != null) {
                    attackModeUI.selectedUIModuleButton.OnButtonDeselect();
                }

                attackModeUI.selectedUIModuleButton = this;
                backgroundImage.sprite = highlightSelectedSprite;
                buttonParent.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                //Do the action of the module button.
                actionInButton.OnSelectAction();

                //TUTORIAL
                Tutorial.TutorialManager tutorialmanager = TemporalSingleton<MasterController>.Instance.tutorialManager;
                // Tutorial progress is reported only while a tutorial manager exists; an ability
                // selection also starts the ability attack objective.
                if (tutorialmanager != null) {
                    tutorialmanager.ProgressInActiveTutorialObjective("selectAttack_ID", 1);
                    if (buttonType == UIActionButtonsTypes.ability) {
                        tutorialmanager.ProgressInActiveTutorialObjective("mechaAbilitySelect_ID", 1);
                        tutorialmanager.InsertAndStartTutorialObjective(Tutorial.TutorialObjectiveAbilityAttackInfo.New());
                    }
                }
            }
        }

        public override void OnButtonDeselect() {
            backgroundImage.sprite = nonSelectedSprite;
            buttonParent.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            //Do the action of the module button.
            actionInButton.OnDeselectAction();
        }
    }

    /// <summary>
    /// This is the component we use in the action buttons in order to do the action
    /// </summary>
    public class UIPlayerActionButtonBehaviour : MonoBehaviour {
        [SerializeField] public UIActionButtonsTypes buttonType;
        [SerializeField] protected Image backgroundImage;
        [SerializeField] protected Image highlightHoverImage;
        [SerializeField] protected Image actionIconImage;
        [SerializeField] GameObject noActionPointImage;
        [SerializeField] protected ActionsTooltip actionTooltip;
        protected Sprite nonSelectedSprite;
        protected Sprite highlightSelectedSprite;
        protected Sprite actionIconSprite;
        //So we can refresh the feedback when it changes.
        Sprite originalSprite;
        public PlayerUIAction actionInButton;

        protected AttackModeUI attackModeUI;
        protected PlayerControlManager playerControlManager;

        public bool CanBeSelected { 
            get {
                return actionInButton.CanBeSelected;
            } 
        }
        /// <summary>
        /// Sprites are read from the serialized images before anything changes them. The selected
        /// background is taken from the hover image's sprite.
        /// </summary>
        public virtual void Init(AttackModeUI _attackModeUI, PlayerControlManager _playerControlManager) {
            playerControlManager = _playerControlManager;
            attackModeUI = _attackModeUI;
            nonSelectedSprite = backgroundImage.sprite;
            highlightSelectedSprite = highlightHoverImage.sprite;
            actionIconSprite = actionIconImage.sprite;
            if (originalSprite == null) {
                originalSprite = actionIconImage.sprite;
            }
            // Needs attackModeUI already assigned, because the weapon and ability actions read
            // attackModeUI.mechaEntityInPanel.
            SetActionInButton();
            if (actionTooltip != null)
                actionTooltip.Init(attackModeUI, buttonType);
        }

        /// <summary>
        /// A buttonType not listed here leaves actionInButton unchanged, so it stays null on a
        /// first Init.
        /// </summary>
        protected void SetActionInButton() {
                             if(buttonType == UIActionButtonsTypes.move){
                actionInButton = new UIMovementButton(playerControlManager, buttonType);
            }else if(buttonType == UIActionButtonsTypes.attack){
                actionInButton = new UIAttackAction(playerControlManager, buttonType);
            } else if (buttonType == UIActionButtonsTypes.cooling) {
                actionInButton = new UICoolingAction(playerControlManager, buttonType);
            } else if (buttonType == UIActionButtonsTypes.weapon) {
                actionInButton = new UIModuleAction(playerControlManager, 0,
                                                    attackModeUI.mechaEntityInPanel.equippedWeaponEntity, buttonType);
            } else if (buttonType == UIActionButtonsTypes.ability) {
                actionInButton = new UIModuleAction(playerControlManager, 1,
                                                    attackModeUI.mechaEntityInPanel.equippedAbilityEntity, buttonType);
            }
        }

        /// <summary>
        /// If the action cannot be selected, nothing changes and the previous selection stays
        /// active.
        /// </summary>
        public virtual void OnButtonSelect() {
            if (CanBeSelected) {
                if (attackModeUI.selectedUIActionButton != null) {
                    attackModeUI.selectedUIActionButton.OnButtonDeselect();
                }

                attackModeUI.selectedUIActionButton = this;
                backgroundImage.sprite = highlightSelectedSprite;
                //Do the action of the button.
                actionInButton.OnSelectAction();
            }
        }

        public virtual void OnButtonDeselect() {
            backgroundImage.sprite = nonSelectedSprite;
            //Do the action of the button.
            actionInButton.OnDeselectAction();
        }

        public void OnButtonExecuteAction() {
            actionInButton.OnExecuteAction();
        }

        public void OnEnterButtonPreview() {
            //Enable the action highlight in order to let the player know this action is being selected
            highlightHoverImage.gameObject.SetActive(true);
            actionInButton.OnPointerEnter();
        }

        public void OnExitButtonPreview() {
            //Disable the action highlight in order to let the player know this action is being selected
            highlightHoverImage.gameObject.SetActive(false);
            actionInButton.OnPointerExit();
        }

        /// <summary>
        /// The rooted icon is shown only when movement is unavailable and the rooted effect is
        /// present. In every other case the move icon goes back to originalSprite.
        /// </summary>
        public void RefreshNoActionPoints() {
            //Refreshing the no action point image considering the current situation
            noActionPointImage.SetActive(!actionInButton.CanBeSelected);
            //Changing Icon of the movement button when we enter rooted behaviour to inform the player about current state
            if (buttonType == UIActionButtonsTypes.move) {
                if (!actionInButton.CanBeSelected && playerControlManager.SelectedCharacter.MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(Effects.CharacterEffectId.rootedEffectID)) {
                    actionIconImage.sprite = RepresentationPool.instance.uiSprRootedEffectNoAction;
                } else {
                    actionIconImage.sprite = originalSprite;
                }
            }
        }

        public void RefreshStateFeedback() {
            actionInButton.OnRefreshStateFeedback();
        }

        public void AddActionPreview() {
            actionInButton.AddActionPreview();
        }

        public void DeleteActionPreview() {
            actionInButton.DeleteActionPreview();
        }
    }
}
