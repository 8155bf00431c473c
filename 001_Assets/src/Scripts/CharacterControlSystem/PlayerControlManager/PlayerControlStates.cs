namespace PlayerControl.States {
    /// <summary>
    /// Player state this state when is executing an action but not yet confirmed.
    /// </summary>
    public class PlayerControlExecutingPreviewState : PlayerControlState {
        /// <summary>
        /// Runs on entry: the end-turn button stays disabled while a confirmed action is being
        /// previewed.
        /// </summary>
        PlayerControlManager myPlayerControlManager;
        public PlayerControlExecutingPreviewState(int id, PlayerControlManager newMyPlayerControlManager) : base(id) {
            myPlayerControlManager = newMyPlayerControlManager;
        }

        public override void OnEnter() {
            //Deleting all tiles statuses that can be colored with an action in state preview
            myPlayerControlManager.DeleteAllTilesStatus();
            myPlayerControlManager.currentLevelReferences.currentUIManager.SetEndTurnButton(false);
        }

        /// <summary>
        /// Peek throws if no confirmed action exists, so this state relies on at least one action
        /// having been confirmed before it was entered.
        /// </summary>
        public override void Execute() {
            //Delete this last TurnCommand
            if (InputManager.instance.DeleteAction()) {
                //If we cancel the execution of an UI movement and we previously have somethign elese selectd, let me go back to select something else in UI
                if (myPlayerControlManager.MyPlayerControlManagerEntity.PeekPlayerControlAction().UIactionButtonUsed is UIMovementButton
                    && myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton != null &&
                    !(myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton.actionInButton is UIMovementButton)) {
                    // In this branch the last confirmed action stays on the stack; only the UI
                    // selection changes.
                    myPlayerControlManager.currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(0);
                } else {
                    //Removing the last confirmed action so we can delete the turn command that we were executing
                    myPlayerControlManager.RemoveLastConfirmedTurnCommand();
                }                
            }
        }

        public override void RefreshStateFeedback() {
        }

        /// <summary>
        /// Only a state with ID 2 is accepted. Any other request keeps this state, and neither
        /// OnExit nor OnEnter runs.
        /// </summary>
        public override PlayerControlState TryChange(PlayerControlState newState) {
            if (newState.myID == 2)
            {
                OnExit();
                newState.OnEnter();
                return newState;
            }
            return this;
        }
    }

    public class PlayerControlIdleState : PlayerControlState {
        PlayerControlManager myPlayerControlManager;

        public PlayerControlIdleState(int id, PlayerControlManager newMyPlayerControlManager) : base(id) {
            myPlayerControlManager = newMyPlayerControlManager;
        }

        public override void OnEnter() {
            myPlayerControlManager.UnhoverCharacter();
            myPlayerControlManager.UnhoverTileElement();
            myPlayerControlManager.UnhoverTileEffect();
            //Deleting the state feedback given to the blocks adjacents.
            myPlayerControlManager.DeleteAllTilesStatus();
            myPlayerControlManager.currentLevelReferences.currentUIManager.SetEndTurnButton(false);
        }

        public override void Execute() {
        }

        public override void OnExit() {
        }

        public override void RefreshStateFeedback() {
        }

        /// <summary>
        /// Idle accepts only IDs 1 and 2. OnExit here is empty, so leaving idle only triggers the
        /// new state's OnEnter.
        /// </summary>
        public override PlayerControlState TryChange(PlayerControlState newState) {
            if (newState.myID == 1 ||
                newState.myID == 2) {
                OnExit();
                newState.OnEnter();
                return newState;
            }
            return this;
        }
    }
}
