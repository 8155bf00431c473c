/*
 * Player-control state for a selected mecha while its turn actions are being queued. Execute maps
 * input to the attack-mode UI and the action queue: choosing action buttons, cycling weapons,
 * undoing or clearing queued actions, executing the turn, and either switching to another mecha or
 * passing the click to TryUseInput. RefreshStateFeedback keeps the hover panels, the overheat
 * post-process effect held in heatPostProcessing and the action-button feedback in step with the
 * pointer. OnExit tears that feedback down. TryChange permits moves to UTILIZING_A_MECHA, INACTIVE
 * and SELECTING only.
 */
using Characters.Enemies;
using Characters.Mechas;
using UnityEngine;

namespace PlayerControl.States
{
    public class PlayerControlUsingSelectedMechaState : PlayerControlState
    {
        PlayerControlManager myPlayerControlManager;
        /// <summary>
        /// Overheat post-process instance parented to the manager's transform. RefreshStateFeedback
        /// creates it when the preview is heated, and it is destroyed either there or in OnExit.
        /// </summary>
        GameObject heatPostProcessing;

        public PlayerControlUsingSelectedMechaState(int id, PlayerControlManager newPlayerControlManager) : base(id)
        {
            myPlayerControlManager = newPlayerControlManager;
        }

        /// <summary>
        /// Plays the click sound and hides the end-turn button. The execute button is shown only
        /// when actions are already queued, and the selected character's flags go on before the
        /// first refresh.
        /// </summary>
        public override void OnEnter()
        {
            SoundManager.Instance.PlaySound("UI_Click_sound", false);
            myPlayerControlManager.currentLevelReferences.currentUIManager.SetEndTurnButton(false);
            if (myPlayerControlManager.MyPlayerControlManagerEntity.ActualPlayerControlActionCount() > 0)
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.SetExecuteTurnButton(true);
            }

            myPlayerControlManager.SelectedCharacter.ChangeBetweenFlags(true);
            RefreshStateFeedback();
        }
        
        public override void Execute()
        {
            myPlayerControlManager.SelectMechaWithController();

            if (InputManager.instance.SelectFirstAction())
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(0);
            }
            else if (InputManager.instance.SelectSecondAction())
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(1);
            }
            else if (InputManager.instance.SelectThirdAction())
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(2);
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.TryPressCoolingButton();
                myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(0);
            }

            if (InputManager.instance.NextActionButton() || InputManager.instance.PreviousActionButton())
            {
                myPlayerControlManager.PlayerActionSelectionWithButton();
            }

            // Weapon cycling applies only while the selected button is an attack button; otherwise
            // weapon input is ignored.
            if (myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton != null)
            {
                if (myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton.buttonType == UIActionButtonsTypes.attack)
                {
                    if (InputManager.instance.NextWeapon() || InputManager.instance.PreviousWeapon())
                    {
                        myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.AlternateSelectedModule();
                    }
                }
            }

            //Cancel combo
            if (InputManager.instance.DeleteAction())
            {
                //No hay acciones encoladas
                if (myPlayerControlManager.MyPlayerControlManagerEntity.ActualPlayerControlActionCount() == 0)
                {
                    // With an empty queue, a delete backs out of the mecha entirely.
                    myPlayerControlManager.UnselectCharacter();
                }
                //Hay acciones encoladas
                else
                {
                    // When the last queued action is a move and another usable button is selected,
                    // a delete first returns the selection to the first action button instead of
                    // removing anything.
                    if (myPlayerControlManager.MyPlayerControlManagerEntity.PeekPlayerControlAction().UIactionButtonUsed.actionType == UIActionButtonsTypes.move &&
                        myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton != null &&
                        myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton.buttonType != UIActionButtonsTypes.move &&
                        myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.actionsButtons[0].CanBeSelected
                       )
                    {
                        myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(0);
                    }
                    else
                    {
                        // Removes the most recent queued command.
                        myPlayerControlManager.RemoveLastConfirmedTurnCommand();
                    }
                }
            }
            // This check runs after the single delete in the same call, so if both inputs arrive
            // together they apply in that order.
            if (InputManager.instance.DeleteAllActions())
            {
                myPlayerControlManager.RemoveAllTurnCommands();
            }

            // Execute is ignored while nothing is queued.
            if (InputManager.instance.ExecuteActions() && myPlayerControlManager.MyPlayerControlManagerEntity.ActualPlayerControlActionCount() > 0)
            {
                myPlayerControlManager.ExecuteTurn();
            }

            if (InputManager.instance.SelectCharacter())
            {
                if (myPlayerControlManager.MyPlayerControlManagerEntity.ActualPlayerControlActionCount() > 0)
                {
                    myPlayerControlManager.MyPlayerControlManagerEntity.PeekPlayerControlAction();
                }

                // The selected button is read after the earlier inputs in this call may have
                // changed it.
                UIPlayerActionButtonBehaviour actionButton = myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton;

                //Si el botón actual no es de ataque y no hay acciones encoladas
                if (actionButton != null && actionButton.actionInButton.actionType != UIActionButtonsTypes.attack && myPlayerControlManager.MyPlayerControlManagerEntity.ActualPlayerControlActionCount() == 0)
                {
                    // Only a non-attack button with an empty queue lets a click switch mechas. A
                    // hovered other mecha with action points left becomes selected. If the hovered
                    // mecha is the current one or has zero points, the click does nothing.
                    if (myPlayerControlManager.SelectedTile != null && myPlayerControlManager.SelectedTile.myEntity.CharacterInTile != null && myPlayerControlManager.SelectedTile.myEntity.CharacterInTile is MechaBehaviour)
                    {
                        MechaBehaviour mechaHovered = myPlayerControlManager.MyPlayerControlManagerEntity.selectedTile.myEntity.CharacterInTile as MechaBehaviour;
                        if (mechaHovered != null)
                        {
                            if (mechaHovered.MyMechaEntity.CurrentActionPoints != 0 && mechaHovered != myPlayerControlManager.SelectedCharacter)
                            {
                                myPlayerControlManager.SelectMecha(mechaHovered.MyMechaEntity);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // A tile without a mecha passes the click to TryUseInput.
                        myPlayerControlManager.TryUseInput();
                        return;
                    }
                }
                else
                {
                    // An attack button, queued actions or no selected button send the click to
                    // TryUseInput.
                    myPlayerControlManager.TryUseInput();
                }
            }
        }

        /// <summary>
        /// Undoes what this state shows: tile statuses, the execute button, the selected
        /// character's flags, the cursor and any overheat effect.
        /// </summary>
        public override void OnExit()
        {
            myPlayerControlManager.DeleteAllTilesStatus();
            myPlayerControlManager.currentLevelReferences.currentUIManager.SetExecuteTurnButton(false);
            myPlayerControlManager.SelectedCharacter.ChangeBetweenFlags(false);
            Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, Vector2.zero, CursorMode.Auto);

            if (heatPostProcessing != null)
            {
                GameObject.Destroy(heatPostProcessing);
            }
        }

        /// <summary>
        /// Any character under the pointer is hovered. An enemy also gets the info panel and flags,
        /// while any other character removes the panel. An empty tile unhovers only if something
        /// was hovered, which avoids repeated unhover calls.
        /// </summary>
        public override void RefreshStateFeedback()
        {
            if (myPlayerControlManager.SelectedTile != null && myPlayerControlManager.SelectedTile.myEntity.CharacterInTile != null)
            {
                myPlayerControlManager.HoverCharacter();
                if (myPlayerControlManager.SelectedTile.myEntity.CharacterInTile is EnemyBehaviour)
                {
                    myPlayerControlManager.currentLevelReferences.currentUIManager.InstantiateEnemyinfoPanel(myPlayerControlManager.MyPlayerControlManagerEntity.hoverCharacter.MyCharacterEntity);
                    myPlayerControlManager.SelectedTile.myEntity.CharacterInTile.ChangeBetweenFlags(true);
                }
                else
                {
                    myPlayerControlManager.currentLevelReferences.currentUIManager.DestroyEnemyInfoPanel();
                }
            }
            else if (myPlayerControlManager.MyPlayerControlManagerEntity.hoverCharacter != null)
            {
                myPlayerControlManager.UnhoverCharacter();
                myPlayerControlManager.currentLevelReferences.currentUIManager.DestroyEnemyInfoPanel();
            }

            // Toggles the overheat effect with IsHeatedInPreview. An existing effect is destroyed
            // once the preview cools, and a new one is instantiated when the preview heats and
            // none exists. Unity's null check treats a destroyed object as null, so a later heated
            // preview can create a fresh instance.
            if (heatPostProcessing != null)
            {
                if (!myPlayerControlManager.SelectedCharacter.MyCharacterEntity.IsHeatedInPreview)
                {
                    GameObject.Destroy(heatPostProcessing);
                }
            }
            else if (myPlayerControlManager.SelectedCharacter.MyCharacterEntity.IsHeatedInPreview)
            {
                heatPostProcessing = GameObject.Instantiate(RepresentationPool.instance.fx_overheatedPostPro, myPlayerControlManager.transform);
            }

            // Action button feedback is refreshed on every pass, whatever the hover result.
            myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshSelectedActionButtonFeedback();
            myPlayerControlManager.TryToHoverTileElement();
        }

        /// <summary>
        /// Moves to UTILIZING_A_MECHA, INACTIVE or SELECTING exit this state and enter the new one.
        /// Any other request keeps this state, with no OnExit or OnEnter.
        /// </summary>
        public override PlayerControlState TryChange(PlayerControlState newState)
        {
            if (newState.myID == PlayerControlStateTypes.UTILIZING_A_MECHA
                || newState.myID == PlayerControlStateTypes.INACTIVE
                || newState.myID == PlayerControlStateTypes.SELECTING
                )
            {
                OnExit();
                newState.OnEnter();
                return newState;
            }
            else
            {
                return this;
            }
        }

    }
}
