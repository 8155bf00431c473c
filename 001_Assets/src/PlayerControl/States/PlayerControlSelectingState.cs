/*
 * Player-control state in which the pointer or controller hovers the board and picks characters.
 * Each Execute polls input: it lets the controller or a select press pick a character, and it
 * starts the spawners phase. With the mouse a plain execute press starts it; with a controller a
 * hold that fills a progress image starts it. RefreshStateFeedback redraws hover feedback from the
 * tile under the pointer. TryChange allows moves only to the selecting and inactive states,
 * running OnExit and then the next state's OnEnter.
 */
using Characters.Enemies;
using Characters.Mechas;
using UnityEngine;

namespace PlayerControl.States
{
    public class PlayerControlSelectingState : PlayerControlState
    {
        PlayerControlManager myPlayerControlManager;

        public PlayerControlSelectingState(int id, PlayerControlManager newPlayerControlManager) : base(id)
        {
            myPlayerControlManager = newPlayerControlManager;
        }

        /// <summary>
        /// Feedback is refreshed first. The end-turn button is then enabled only when the level's
        /// current state is not a LevelEnemyTurnState.
        /// </summary>
        public override void OnEnter()
        {
            RefreshStateFeedback();

            if ((myPlayerControlManager.currentLevelReferences.currentLevelManager.MyEntity.actualLevelState as LevelEnemyTurnState) == null)
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.SetEndTurnButton(true);
            }
        }

        public override void Execute()
        {
            myPlayerControlManager.SelectMechaWithController();

            if (InputManager.instance.SelectCharacter())
            {
                myPlayerControlManager.SelectCharacter();
            }

            // Controller input uses hold-to-confirm: pressing starts the timer, releasing clears
            // the fill, and only ExecuteActionsHold starts the spawners state.
            if (!InputManager.instance.IsControllingWithMouse)
            {
                if (InputManager.instance.ExecuteActions())
                {
                    myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonTimer = 0f;
                    myPlayerControlManager.currentLevelReferences.currentUIManager.itsHoldingButton = true;
                }
                else if (InputManager.instance.ExecuteActionsUp())
                {
                    myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonImage.fillAmount = 0.0f;
                    myPlayerControlManager.currentLevelReferences.currentUIManager.itsHoldingButton = false;
                }

                if (myPlayerControlManager.currentLevelReferences.currentUIManager.itsHoldingButton)
                {
                    myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonTimer = myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonTimer + Time.deltaTime;
                    // The fill grows at twice the elapsed time, so it reaches 1 after half a
                    // second of holding; after 0.25 s it shows 0.5.
                    myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonImage.fillAmount = myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonTimer * 2;
                }

                if (InputManager.instance.ExecuteActionsHold())
                {
                    myPlayerControlManager.currentLevelReferences.currentLevelManager.StartSpawnersState();

                    // Resetting the fill clears the progress image once the hold has completed.
                    myPlayerControlManager.currentLevelReferences.currentUIManager.holdButtonImage.fillAmount = 0.0f;
                    return;
                }
            }
            else
            {
                // With the mouse, a single execute press starts the spawners state, with no hold.
                if (InputManager.instance.ExecuteActions())
                {
                    myPlayerControlManager.currentLevelReferences.currentLevelManager.StartSpawnersState();
                }
            }
        }

        /// <summary>
        /// Clears overlay tiles and restores the default cursor, so the next state starts without
        /// this state's hover feedback.
        /// </summary>
        public override void OnExit()
        {
            myPlayerControlManager.DeleteTilesWhenOverlayPointer();
            Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, Vector2.zero, CursorMode.Auto);
        }

        /// <summary>
        /// Runs two independent passes over the tile under the pointer, then TryToHoverTileElement.
        /// The first pass handles enemies only and the second handles any character, so an enemy
        /// tile goes through both.
        /// </summary>
        public override void RefreshStateFeedback()
        {
            // For an enemy, it shows the info panel, stores the enemy in previousHoverCharacter so
            // the else branch can hide it later, shows its canvas and flags, and draws its
            // module-range and movement tiles.
            if (myPlayerControlManager.SelectedTile != null && myPlayerControlManager.SelectedTile.myEntity.CharacterInTile is EnemyBehaviour)
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.InstantiateEnemyinfoPanel(
                    myPlayerControlManager.SelectedTile.myEntity.CharacterInTile.MyCharacterEntity
                );
                myPlayerControlManager.MyPlayerControlManagerEntity.previousHoverCharacter = myPlayerControlManager.SelectedTile.myEntity.CharacterInTile;
                myPlayerControlManager.SelectedTile.myEntity.CharacterInTile.ShowInGameCanvas(true);
                myPlayerControlManager.SelectedTile.myEntity.CharacterInTile.ChangeBetweenFlags(true);
                myPlayerControlManager.UpdateAvailableTilesInModuleRange(myPlayerControlManager.SelectedTile.myEntity.CharacterInTile);
                myPlayerControlManager.UpdateAvailableTilesForMovement(myPlayerControlManager.SelectedTile.myEntity.CharacterInTile);
            }
            else
            {
                myPlayerControlManager.currentLevelReferences.currentUIManager.DestroyEnemyInfoPanel();
                myPlayerControlManager.DeleteAvailableTilesForMovement();
                myPlayerControlManager.DeleteAvailableTilesInModuleRange();
                // Clearing the reference makes the hide run once per hover, not on every refresh.
                if (myPlayerControlManager.MyPlayerControlManagerEntity.previousHoverCharacter != null)
                {
                    myPlayerControlManager.MyPlayerControlManagerEntity.previousHoverCharacter.ShowInGameCanvas(false);
                    myPlayerControlManager.MyPlayerControlManagerEntity.previousHoverCharacter.ChangeBetweenFlags(false);
                    myPlayerControlManager.MyPlayerControlManagerEntity.previousHoverCharacter = null;
                }
            }

            if (myPlayerControlManager.SelectedTile != null && myPlayerControlManager.SelectedTile.myEntity.CharacterInTile != null)
            {
                myPlayerControlManager.DrawTilesWhenOverlayPointer(myPlayerControlManager.SelectedTile);
                // The select cursor is set only for characters that have not ended their turn;
                // otherwise the cursor is left as it was.
                if (!myPlayerControlManager.MyPlayerControlManagerEntity.selectedTile.myEntity.CharacterInTile.MyCharacterEntity.currentCharacterInfo.HasEndedTheTurn)
                {
                    Cursor.SetCursor(RepresentationPool.instance.uiSprSelectCursor, Vector2.zero, CursorMode.Auto);
                }
                myPlayerControlManager.HoverCharacter();

                // A mecha also gets its portrait selection frame lit; the else branch turns every
                // frame off.
                if (myPlayerControlManager.SelectedTile.myEntity.CharacterInTile is MechaBehaviour)
                {

                    MechaBehaviour mechaRef = myPlayerControlManager.MyPlayerControlManagerEntity.selectedTile.myEntity.CharacterInTile as MechaBehaviour;

                    myPlayerControlManager.currentLevelReferences.currentUIManager.ActivateMechaSelectionFrame(mechaRef.MyMechaEntity.myPortrait);
                }
            }
            else
            {
                myPlayerControlManager.DeleteTilesWhenOverlayPointer();
                myPlayerControlManager.currentLevelReferences.currentUIManager.DeactivateAllMechaSelectionFrame();
                Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, Vector2.zero, CursorMode.Auto);
                myPlayerControlManager.UnhoverCharacter();
            }

            myPlayerControlManager.TryToHoverTileElement();
        }

        /// <summary>
        /// Accepts SELECTING, SELECTING_FROM_SELECTED_MECHA and INACTIVE. Any other request returns
        /// this, so the caller keeps the current state and neither OnExit nor OnEnter runs.
        /// </summary>
        public override PlayerControlState TryChange(PlayerControlState newState)
        {
            if (newState.myID == PlayerControlStateTypes.SELECTING || newState.myID == PlayerControlStateTypes.SELECTING_FROM_SELECTED_MECHA || newState.myID == PlayerControlStateTypes.INACTIVE)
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
