/*
 * Turns player input into tile selection, character selection, action previews and turn execution
 * during the player's phase, and draws the matching tile feedback. Each frame, Update moves a
 * pointer with either the mouse or a controller, maps it to a tile through SetSelectedTile, then
 * runs the current turn state's Execute. Selection, hover data, previewed and confirmed actions
 * and highlighted tile lists live in the shared PlayerControlManagerEntity, which the state
 * objects and this class both read and write. Init must run before the first Update, because
 * Update dereferences the entity and the level references that Init assigns.
 */
using System.Collections.Generic;
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using PlayerControl.States;
using UnityEngine;
using Tutorial;

namespace PlayerControl
{
    public class PlayerControlManager : MonoBehaviour
    {

        /// <summary>
        /// Holds all selection, hover, preview and tile-list data, so the turn states created with
        /// this manager and the manager itself work on the same data.
        /// </summary>
        private PlayerControlManagerEntity myPlayerControlManagerEntity;
        public PlayerControlManagerEntity MyPlayerControlManagerEntity
        {
            get { return myPlayerControlManagerEntity; }
        }

        /// <summary>
        /// Reads through the entity on every access, so it reflects whatever a state or
        /// SetSelectedTile last stored there.
        /// </summary>
        public CharacterBehaviour SelectedCharacter
        {
            get { return MyPlayerControlManagerEntity.selectedCharacter; }
        }

        public TileBehaviour SelectedTile
        {
            get { return MyPlayerControlManagerEntity.selectedTile; }
        }
        
        public LevelReferences currentLevelReferences;

        /// <summary>
        /// Line renderer created by DrawSelectedWeaponAimEffect for line-type attack previews;
        /// DeleteSelectedWeaponAimEffect destroys it.
        /// </summary>
        private GameObject aimLineRendererObject;
        [HideInInspector]
        public GameObject lastLineRendererArrow;

        /// <summary>
        /// Preview spheres created for parabola-type attacks, kept so DeleteSelectedWeaponAimEffect
        /// can destroy and clear them all together.
        /// </summary>
        private List<GameObject> aimLineSpheresList = new List<GameObject>();

        /// <summary>
        /// Continuous aiming point on the y = 0 ground plane; rounding its x and z gives the tile
        /// coordinates that are looked up.
        /// </summary>
        private Vector3 playerAimingPosition;
        /// <summary>
        /// Visible marker object, instantiated by UpdateInput just when input is not coming from
        /// the mouse; it stays null in mouse mode.
        /// </summary>
        private GameObject inWorldPointer;
        /// <summary>
        /// Seconds of near-zero controller input, used to decide when the pointer starts snapping
        /// to the nearest tile centre.
        /// </summary>
        private float pointerCenterTimer;
        /// <summary>
        /// Order matters: the entity and references are stored before the idle state is built and
        /// entered, then tile (0,0) is selected and UpdateInput places the pointer at the
        /// still-default aiming position (0,0,0). The subscription makes UpdateInput rerun on every
        /// controller switch, and OnDestroy removes it.
        /// </summary>
        public void Init(PlayerControlManagerEntity newPlayerControlManagerEntity, LevelReferences newCurrentLevelReferences) {
            myPlayerControlManagerEntity = newPlayerControlManagerEntity;
            currentLevelReferences = newCurrentLevelReferences;
            MyPlayerControlManagerEntity.actualPlayerTurnState = new PlayerControlIdleState(id: 0, this);
            MyPlayerControlManagerEntity.actualPlayerTurnState.OnEnter();
            currentLevelReferences.currentUIManager.SetEndTurnButton(false);
            
            SetSelectedTile(currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(0,0));
            UpdateInput();
            InputManager.instance.OnControllerChanged += UpdateInput;
        }

        /// <summary>
        /// Pointer movement and tile selection run before the state's Execute, so the state sees
        /// this frame's selected tile.
        /// </summary>
        private void Update() {
            MovementAndCameraInputManagement();
            MyPlayerControlManagerEntity.actualPlayerTurnState.Execute();
        }

        #region ChangingStates

        /// <summary>
        /// Unsubscribes the handler registered in Init so the input manager does not keep calling
        /// into a destroyed component.
        /// </summary>
        private void OnDestroy() {
            InputManager.instance.OnControllerChanged -= UpdateInput;
        }

        #endregion

        #region PlayerManagement

        /// <summary>
        /// Each Start method builds a new state with its numeric id (idle 0, selecting 1, using
        /// mecha 2, executing preview 3) and stores whatever TryChange returns as the current
        /// state.
        /// </summary>
        public void StartIdleState() {
            MyPlayerControlManagerEntity.actualPlayerTurnState = MyPlayerControlManagerEntity.actualPlayerTurnState.TryChange(new PlayerControlIdleState(0, this));
        }

        public void StartSelectingState() {
            MyPlayerControlManagerEntity.actualPlayerTurnState = MyPlayerControlManagerEntity.actualPlayerTurnState.TryChange(new PlayerControlSelectingState(1, this));
        }

        public void StartPlayerControlUsingSelectedMechaState() {
            MyPlayerControlManagerEntity.actualPlayerTurnState = MyPlayerControlManagerEntity.actualPlayerTurnState.TryChange(new PlayerControlUsingSelectedMechaState(2, this));
        }

        public void StartExecutingPreviewState() {
            MyPlayerControlManagerEntity.actualPlayerTurnState = MyPlayerControlManagerEntity.actualPlayerTurnState.TryChange(new PlayerControlExecutingPreviewState(3, this));
        }

        /// <summary>
        /// Lets the active state redraw its visuals after selection or command changes;
        /// SetSelectedTile and the command-removal methods call it.
        /// </summary>
        public void RefreshCurrentStateFeedback() {
            MyPlayerControlManagerEntity.actualPlayerTurnState.RefreshStateFeedback();
        }


        /// <summary>
        /// Always destroys any existing marker first, so switching input mode never leaves two
        /// markers; a new one is created at the current aiming point, as a child of this object,
        /// just in controller mode.
        /// </summary>
        private void UpdateInput()
        {
            if (inWorldPointer != null)
            {
                Destroy(inWorldPointer);
            }

            if (!InputManager.instance.IsControllingWithMouse)
            {
                inWorldPointer = Instantiate(RepresentationPool.instance.inWorldPointer, playerAimingPosition, Quaternion.identity, transform);
            }
        }
        
        

        /// <summary>
        /// Chooses the pointer source each frame from the input manager's current mode rather than
        /// caching it, so a mode switch takes effect on the next frame.
        /// </summary>
        private void MovementAndCameraInputManagement() {
            if (InputManager.instance.IsControllingWithMouse)
            {
                PlayerPointerSelectionWithMouse();
            }
            else
            {
                PlayerPointerTileSelectionWithController();
            }
        }
        
        /// <summary>
        /// Intersects the camera ray through the mouse with the ground plane y = 0: t = (0 -
        /// origin.y) / direction.y, then x and z are advanced by t. Example: origin (2, 10, -3) and
        /// direction (0.1, -0.5, 0.4) give t = 20 and aim point (4, 0, 5).
        /// </summary>
        private void PlayerPointerSelectionWithMouse() {
            var ray = currentLevelReferences.currentCameraBehaviour.cameraComponent.ScreenPointToRay(Input.mousePosition);
            var direction = ray.direction;
            var origin = ray.origin;
            var normalMultiplier = (0 - origin.y) / direction.y;
            var aimPositionX = origin.x + direction.x * normalMultiplier;
            var aimPositionZ = origin.z + direction.z * normalMultiplier;

            playerAimingPosition = new Vector3(aimPositionX, 0, aimPositionZ);
            // Rounding makes each tile own the half-unit area around its integer coordinates, for
            // example 3.6 maps to 4 and 3.4 to 3.
            Vector2Int roundedAimPoisition = new Vector2Int(Mathf.RoundToInt(playerAimingPosition.x), Mathf.RoundToInt(playerAimingPosition.z));
            
            TileBehaviour selectedTile = currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(roundedAimPoisition);
            // The selection is left unchanged while the mouse is over UI, and is not re-set when
            // the same tile is hit again, which avoids refreshing state feedback every frame.
            if (selectedTile != SelectedTile && !InputManager.instance.IsMouseOnUI) {
                SetSelectedTile(selectedTile);
            }
        }
        
        /// <summary>
        /// Moves the aiming point with the stick, rotated to match the camera, clamps it to the
        /// grid, selects the tile under it and keeps the camera on that tile; after a quiet period
        /// it instead eases the point toward the nearest tile centre.
        /// </summary>
        private void PlayerPointerTileSelectionWithController() {
            // The displacement is already scaled by deltaTime and pointer velocity, so the
            // threshold below compares against this frame's movement distance, not raw axis
            // values.
            Vector3 movementVector = new Vector3(InputManager.instance.MoveCursorHorizontalAxis(), 0,
                                         InputManager.instance.MoveCursorVerticalAxis()) * Time.deltaTime *
                                     InputManager.instance.pointerVelocity;

            // Small input accumulates time; once timeToCenterPointer is reached the point moves
            // toward the rounded tile position, for example (3.4, 0, 5.6) toward (3, 0, 6), and
            // the method returns early, skipping selection, clamping and camera movement for that
            // frame.
            if (movementVector.magnitude <= InputManager.instance.centerPointerWhenInputBelow)
            {
                pointerCenterTimer += Time.deltaTime;
                if (pointerCenterTimer >= InputManager.instance.timeToCenterPointer) {
                    Vector3 tilePosition = new Vector3(Mathf.RoundToInt(playerAimingPosition.x), 0, Mathf.RoundToInt(playerAimingPosition.z));
                    playerAimingPosition = Vector3.MoveTowards(playerAimingPosition, tilePosition, Time.deltaTime * InputManager.instance.centerPointerVelocity);
                    UpdateInWorldPointerPosition(playerAimingPosition);
                    return;
                }
            }
            else
            {
                // Any real input restarts the quiet-period timer, so centering only begins after
                // continuous stillness.
                pointerCenterTimer = 0;
            }
            
            // Rotates the stick vector by the camera's yaw plus 45 degrees, so stick directions
            // follow the camera view as it turns.
            movementVector =  Quaternion.Euler(0,currentLevelReferences.currentCameraBehaviour.transform.eulerAngles.y + 45f,0) * movementVector;
            
            playerAimingPosition += movementVector;
            // Clamps x to 0..gridSizeX and z to 0..gridSizeZ so the pointer cannot leave the grid
            // area.
            playerAimingPosition.x = Mathf.Clamp(playerAimingPosition.x, 0, currentLevelReferences.currentTileManager.myEntity.gridSizeX);
            playerAimingPosition.z = Mathf.Clamp(playerAimingPosition.z, 0, currentLevelReferences.currentTileManager.myEntity.gridSizeZ);

            Vector2Int roundedAimPoisitionXZ =
                new Vector2Int(Mathf.RoundToInt(playerAimingPosition.x), Mathf.RoundToInt(playerAimingPosition.z));
            
            TileBehaviour selectedTile = currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(roundedAimPoisitionXZ);
            
            if (selectedTile != SelectedTile) {
                SetSelectedTile(selectedTile);
            }

            // The camera follows the selected tile's integer coordinates, not the raw aiming
            // point, and does not move while no tile is selected.
            if (SelectedTile != null) {
                currentLevelReferences.currentCameraBehaviour.MoveCameraWithLimits(new Vector3(SelectedTile.myEntity.xCoordinate, 0, SelectedTile.myEntity.zCoordinate));
            }

            UpdateInWorldPointerPosition(playerAimingPosition);
        }

        /// <summary>
        /// Lifts the marker by the world y of the occupant's flag reference transform when a
        /// character stands on the selected tile, so it is drawn at that height rather than on the
        /// floor.
        /// </summary>
        private void UpdateInWorldPointerPosition(Vector3 newPosition)
        {
            Vector3 heightOffsetDueCharacter = Vector3.zero;
                
            if (SelectedTile != null && SelectedTile.myEntity.CharacterInTile != null)
            {
                 heightOffsetDueCharacter = new Vector3(0,SelectedTile.myEntity.CharacterInTile.flagPositionReferenceTransform.position.y ,0);
            }
            
            if (inWorldPointer != null) {
                inWorldPointer.transform.position = newPosition + heightOffsetDueCharacter;
            }
        }

        /// <summary>
        /// A non-empty tile replaces the selection, unselecting the old one first; reselecting the
        /// same tile unselects and selects it again. A null or empty tile clears any selection.
        /// Either path ends by refreshing the current state's feedback.
        /// </summary>
        public void SetSelectedTile(TileBehaviour tileToSelect) {
            if (tileToSelect != null && !tileToSelect.myEntity.IsEmpty) {
                if (MyPlayerControlManagerEntity.selectedTile != null) {
                    MyPlayerControlManagerEntity.selectedTile.OnUnselectTile();
                }

                MyPlayerControlManagerEntity.selectedTile = tileToSelect;
                MyPlayerControlManagerEntity.selectedTile.OnSelectTile();

                // Raises the level manager's hadChangeTile flag just when a real tile becomes
                // selected, not when the selection is cleared.
                currentLevelReferences.currentLevelManager.hadChangeTile = true;
            }

            else if (tileToSelect == null || tileToSelect.myEntity.IsEmpty) {
                if (MyPlayerControlManagerEntity.selectedTile != null) {
                    MyPlayerControlManagerEntity.selectedTile.OnUnselectTile();
                    MyPlayerControlManagerEntity.selectedTile = null;
                }
            }

            RefreshCurrentStateFeedback();
        }

        #endregion

        #region Turns

        /// <summary>
        /// Acts only when the selected tile holds a mecha; other occupants, such as enemies, are
        /// ignored.
        /// </summary>
        public void SelectCharacter() {
            if (SelectedTile != null && SelectedTile.myEntity.CharacterInTile != null) {
                if (MyPlayerControlManagerEntity.selectedTile.myEntity.CharacterInTile is MechaBehaviour selectedMecha) {
                    SelectMecha(selectedMecha.MyMechaEntity);
                }
            }
        }

        /// <summary>
        /// Tutorial progress is reported and the previous selection is cleared even if the new
        /// mecha turns out to have ended its turn, in which case nothing ends up selected.
        /// </summary>
        public void SelectMecha(MechaEntity myUnitEntity) {

            TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("mechaSelection_ID", 1);
            TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("mechaReselection_ID", 1);
            
            UnselectCharacter();

            // This pilot ID alone shows the bordered pilot info panel; UnselectCharacter hides it
            // again.
            if (myUnitEntity.EquippedPilot.ID == "pilot_SilverDingo") {
                currentLevelReferences.currentUIManager.ActivateBorderPilotInfoPanel();
            }

            if (myUnitEntity.currentCharacterInfo != null && !myUnitEntity.currentCharacterInfo.HasEndedTheTurn) {
                myUnitEntity.myPortrait.ShowOrHideHealthAndHeatText(true);
                // The selected character is read from the occupant of the mecha's current tile, so
                // the behaviour stored is the one standing on that tile.
                currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity.selectedCharacter = myUnitEntity.currentCharacterInfo.currentTile.myEntity.CharacterInTile;
                SelectedCharacter.SetCharacterAsSelectedMaterial();

                MechaBehaviour myMecha = SelectedCharacter as MechaBehaviour;
                currentLevelReferences.currentUIManager.ActivateMechaSelectionFrame(myMecha.MyMechaEntity.myPortrait);
                
                currentLevelReferences.currentCameraBehaviour.SetCameraTargetPosition(SelectedCharacter.MyCharacterEntity.currentCharacterInfo.GetCharacterPositionInVector3());
                currentLevelReferences.currentUIManager.ShowSelectedMechaModeUI(myMecha);
                // The state switches only after the selection, material, camera target and mode UI
                // are set, so the new state starts with a selected mecha.
                StartPlayerControlUsingSelectedMechaState();
                myUnitEntity.myPortrait.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
        }
        
        /// <summary>
        /// Cycles to another mecha that has not ended its turn: the PreviousMecha input steps
        /// forward through the list, NextMecha steps backward, both wrapping around. If every mecha
        /// has ended its turn the method returns first, which keeps the search loops from running
        /// forever.
        /// </summary>
        public void SelectMechaWithController()
        {
            if (InputManager.instance.PreviousMecha()) {
                List<MechaBehaviour> activeMechasInLevel = currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel;
                if (!activeMechasInLevel.Exists(mecha => !mecha.MyMechaEntity.currentCharacterInfo.HasEndedTheTurn)) {
                    return;
                }
                
                
                
                int indexMecha = 0;

                if(SelectedCharacter != null)
                {
                    // IndexOf returns -1 when the selected character is absent from the list; the
                    // first increment then lands on index 0.
                    indexMecha = activeMechasInLevel.IndexOf(SelectedCharacter as MechaBehaviour);
                }

                // Example with three mechas, current at index 2 and index 0 already done: 2
                // becomes 3, wraps to 0, is skipped, then index 1 is chosen.
                do{
                    indexMecha++;
                    if (indexMecha >= activeMechasInLevel.Count) {
                        indexMecha = 0;
                    }
                }while (activeMechasInLevel[indexMecha].MyMechaEntity.currentCharacterInfo.HasEndedTheTurn);
                
                
                
                SelectMecha(activeMechasInLevel[indexMecha].MyMechaEntity);
            }
            else if (InputManager.instance.NextMecha()) {
                List<MechaBehaviour> activeMechasInLevel = currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel;
                if (!activeMechasInLevel.Exists(mecha => !mecha.MyMechaEntity.currentCharacterInfo.HasEndedTheTurn)) {
                    return;
                }
                
                int indexMecha = 0;

                if(SelectedCharacter != null)
                {
                    indexMecha = activeMechasInLevel.IndexOf(SelectedCharacter as MechaBehaviour);
                }
                
                // Example with three mechas and current index 0: -1 wraps to 2; if that mecha has
                // ended its turn the loop continues to 1. A -1 from IndexOf becomes -2 and also
                // wraps to the last index.
                do{
                    indexMecha--;
                    if (indexMecha < 0) {
                        indexMecha = activeMechasInLevel.Count - 1;
                    }
                }while (activeMechasInLevel[indexMecha].MyMechaEntity.currentCharacterInfo.HasEndedTheTurn);
                
                SelectMecha(activeMechasInLevel[indexMecha].MyMechaEntity);
            }
        }

        /// <summary>
        /// Clears the preview and reverts every confirmed command before dropping the selection, so
        /// no uncommitted action stays on the board for a character that is no longer selected.
        /// </summary>
        public void UnselectCharacter() {
            if (SelectedCharacter != null) {
                MechaBehaviour myMecha = SelectedCharacter as MechaBehaviour;

                currentLevelReferences.currentUIManager.DeactivateBorderPilotInfoPanel();
                DeletePlayerControlActionPreview();
                RemoveAllTurnCommands();

                
                if (myMecha != null) {
                    currentLevelReferences.currentUIManager.currentAttackModeUI.ResetButtonPosition();
                    myMecha.MyMechaEntity.myPortrait.ShowOrHideHealthAndHeatText(false);
                    SelectedCharacter.ResetCharacterTorsoRotation();
                }
                
                SelectedCharacter.SetCharacterAsUnselectedMaterial();
                // The state change to selecting happens while SelectedCharacter is still set; the
                // field is cleared right after.
                StartSelectingState();
                MyPlayerControlManagerEntity.selectedCharacter = null;
                currentLevelReferences.currentUIManager.HideSelectedMechaModeUI();
                currentLevelReferences.currentUIManager.DeactivateAllMechaSelectionFrame();
                // Resets the UI-hover flag so the next mouse frame can change tile selection again
                // even if the hidden UI had been under the cursor.
                InputManager.instance.IsMouseOnUI = false;

                // When the player deselects during these tutorial steps, the tutorial is sent back
                // to the listed earlier objectives.
                TemporalSingleton<MasterController>.Instance.tutorialManager?.TryChangeObjectiveWhenPlayerFails("selectAttack_ID", new List<string>() {
                    "mechaReselection_ID",
                });

                TemporalSingleton<MasterController>.Instance.tutorialManager?.TryChangeObjectiveWhenPlayerFails("mechaAbilitySelect_ID", new List<string>() {
                    "mechaReselection_ID",
                    "selectAttack_ID",
                });
            }
        }

        /// <summary>
        /// Hides the in-game canvas of the previously hovered character, unless it is the selected
        /// one, then hovers the occupant of the selected tile just when it is an enemy. Non-enemy
        /// occupants leave the old reference in hoverCharacter.
        /// </summary>
        public void HoverCharacter() {
            if (MyPlayerControlManagerEntity.hoverCharacter != null && MyPlayerControlManagerEntity.hoverCharacter != SelectedCharacter) {
                MyPlayerControlManagerEntity.hoverCharacter.CheckIfInGameCanvasHasToAppear(false);
            }
        
            if (SelectedTile.myEntity.CharacterInTile is EnemyBehaviour) {
                MyPlayerControlManagerEntity.hoverCharacter = MyPlayerControlManagerEntity.selectedTile.myEntity.CharacterInTile;
                MyPlayerControlManagerEntity.hoverCharacter.CheckIfInGameCanvasHasToAppear(true);
            }
        }

        /// <summary>
        /// The selected character keeps its canvas visible; the hover reference is cleared in every
        /// case.
        /// </summary>
        public void UnhoverCharacter() {
            if (MyPlayerControlManagerEntity.hoverCharacter != null && MyPlayerControlManagerEntity.hoverCharacter != SelectedCharacter) {
                MyPlayerControlManagerEntity.hoverCharacter.CheckIfInGameCanvasHasToAppear(false);
            }

            MyPlayerControlManagerEntity.hoverCharacter = null;
        }
        
        /// <summary>
        /// The tile element and the tile effect are handled independently, so a tile may show both
        /// info panels, one or none.
        /// </summary>
        public void TryToHoverTileElement()
        {
            if (SelectedTile != null && SelectedTile.myEntity.ElementInTile != null) {
                HoverTileElement();
            }
            else {
                UnhoverTileElement();
            }
            
            if (SelectedTile != null && SelectedTile.myEntity.tileEffectState != null) {
                HoverTileEffect();
            }
            else {
                UnhoverTileEffect();
            }
        }
        
        /// <summary>
        /// Elements without hasInfoPanel are ignored and the previous hover stays. Level objective
        /// elements get CheckIfInGameCanvasHasToAppear on the outgoing and then the incoming
        /// element before the panel is created.
        /// </summary>
        private void HoverTileElement()
        {
            if (SelectedTile.myEntity.ElementInTile != null && SelectedTile.myEntity.ElementInTile.MyEntity.hasInfoPanel)
            {
                
                if (MyPlayerControlManagerEntity.hoverTileElement != null) {
                    (MyPlayerControlManagerEntity.hoverTileElement as TileElementBehaviourLevelObjective)?.CheckIfInGameCanvasHasToAppear();
                }
                
                MyPlayerControlManagerEntity.hoverTileElement = MyPlayerControlManagerEntity.selectedTile.myEntity.ElementInTile;
                (MyPlayerControlManagerEntity.hoverTileElement as TileElementBehaviourLevelObjective)?.CheckIfInGameCanvasHasToAppear();

                currentLevelReferences.currentUIManager.InstantiateTileElementInfoPanel(MyPlayerControlManagerEntity.hoverTileElement.MyEntity);
            }
        }
        
        /// <summary>
        /// The info panel is destroyed only when something was hovered; the reference is always
        /// reset.
        /// </summary>
        public void UnhoverTileElement() {
            if (MyPlayerControlManagerEntity.hoverTileElement != null) {
                (MyPlayerControlManagerEntity.hoverTileElement as TileElementBehaviourLevelObjective)?.CheckIfInGameCanvasHasToAppear();
                currentLevelReferences.currentUIManager.DestroyTileElementInfoPanel();
            }
            
            MyPlayerControlManagerEntity.hoverTileElement = null;
        }
        
        /// <summary>
        /// Callers check that the tile has an effect first, so the effect passed to the UI is not
        /// null.
        /// </summary>
        private void HoverTileEffect() {
            MyPlayerControlManagerEntity.hoverTileEffect = SelectedTile.myEntity.tileEffectState;
            currentLevelReferences.currentUIManager.InstantiateTileEffectInfoPanel(MyPlayerControlManagerEntity.hoverTileEffect);
        }
        
        public void UnhoverTileEffect() {
            if (MyPlayerControlManagerEntity.hoverTileEffect != null) {
                currentLevelReferences.currentUIManager.DestroyTileEffectInfoPanel();
            }
            
            MyPlayerControlManagerEntity.hoverTileEffect = null;
        }

        #endregion

        #region PlayerCommands

        /// <summary>
        /// Cycles the highlighted action button; the next input is checked first, so it wins if
        /// both are pressed in one frame.
        /// </summary>
        public void PlayerActionSelectionWithButton() {
            if (InputManager.instance.NextActionButton()) {
                currentLevelReferences.currentUIManager.currentAttackModeUI.SelectNextAction();
            }
            else if (InputManager.instance.PreviousActionButton()) {
                currentLevelReferences.currentUIManager.currentAttackModeUI.SelectPreviousAction();
            }
        }
        
        /// <summary>
        /// Triggers the highlighted UI button's execute handler just when an action preview exists,
        /// otherwise the input does nothing.
        /// </summary>
        public void TryUseInput() {
            if (MyPlayerControlManagerEntity.previewedAction != null) {
                currentLevelReferences.currentUIManager.currentAttackModeUI.selectedUIActionButton.OnButtonExecuteAction();
            }
        }
        
        /// <summary>
        /// Short-circuits in order: a tile must be selected and in the active module's range before
        /// the character's own attack check is asked.
        /// </summary>
        public bool CanSelectedCharacterAttackOnSelectedTile() {
            return (SelectedTile != null &&
                    MyPlayerControlManagerEntity.availableTilesInModuleRange.Contains(SelectedTile) && SelectedCharacter.CanCharacterAttack(SelectedTile));
        }
        
        /// <summary>
        /// Rejects the tile the character already stands on, so a move to the current position
        /// never counts as valid.
        /// </summary>
        public bool CanCharacterMoveToSelectedTile(CharacterBehaviour characterToMove) {
            return characterToMove != null &&
                   MyPlayerControlManagerEntity.availableTilesForMovement.Contains(MyPlayerControlManagerEntity.selectedTile) &&
                   characterToMove.MyCharacterEntity.currentCharacterInfo.currentTile != MyPlayerControlManagerEntity.selectedTile;
        }

        /// <summary>
        /// Pushes the previewed action onto the confirmed stack, marks its action-bar slot as used
        /// and enables the execute button. The preview is then cleared, and a delegate queued on
        /// the level manager refreshes which buttons can be selected.
        /// </summary>
        public void ConfirmPreviewedPlayerControlAction() {

            MyPlayerControlManagerEntity.PushPlayerControlAction(MyPlayerControlManagerEntity.previewedAction);
            
            currentLevelReferences.currentUIManager.currentAttackModeUI.SetAsUsedLastActionBarAction();
            currentLevelReferences.currentUIManager.SetExecuteTurnButton(true);

            if (MyPlayerControlManagerEntity.previewedMovementLineRendererObject != null) {
                Destroy(MyPlayerControlManagerEntity.previewedMovementLineRendererObject);
            }

            MyPlayerControlManagerEntity.previewedAction = null;
            
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandToPreviewQueue(new CommandDelegate(0,currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshButtonsCanBeSelected));
        }

        /// <summary>
        /// Undoes the most recent confirmed action: pops it, reverts its command and its action-bar
        /// use, then reselects its button, or the first button for a cooling action. It ends by
        /// refreshing state feedback and clearing the level manager's preview commands. With an
        /// empty stack nothing happens.
        /// </summary>
        public void RemoveLastConfirmedTurnCommand() {
            if (MyPlayerControlManagerEntity.ActualPlayerControlActionCount() > 0) {

                PlayerControlAction playerControlActionToRevert = MyPlayerControlManagerEntity.PopPlayerControlAction();
                
                playerControlActionToRevert.commandToExecute.Revert();
                
                
                currentLevelReferences.currentUIManager.currentAttackModeUI.RevertLastUsedAction();
                currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshButtonsCanBeSelected();

                if (MyPlayerControlManagerEntity.ActualPlayerControlActionCount() == 0) {
                    currentLevelReferences.currentUIManager.SetExecuteTurnButton(false);
                }
                
                currentLevelReferences.currentUIManager.noActionsLeftFeedback.SetActive(false);

                // Cooling actions are not reselected by button; slot 0 is selected instead.
                if (playerControlActionToRevert.UIactionButtonUsed.actionType != UIActionButtonsTypes.cooling) {
                    currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButton(playerControlActionToRevert.UIactionButtonUsed);
                }
                else {
                    currentLevelReferences.currentUIManager.currentAttackModeUI.SelectActionButtonOnPosition(0);
                }
                
                RefreshCurrentStateFeedback();
                
                currentLevelReferences.currentLevelManager.MyEntity.ClearCommandsToPreview();
            }
        }

        public void RemoveAllTurnCommands() {
            
            // The count is read once before the loop because each pop shrinks the stack; with 3
            // actions the loop pops exactly 3 times, newest first, reverting each one.
            int actualPlayerControlActionCount = MyPlayerControlManagerEntity.ActualPlayerControlActionCount();
            
            if (actualPlayerControlActionCount > 0) {

                for (int i = 0; i < actualPlayerControlActionCount; i++)
                {
                    PlayerControlAction playerControlActionToRevert = MyPlayerControlManagerEntity.PopPlayerControlAction();
                    
                    playerControlActionToRevert.commandToExecute.Revert();

                    currentLevelReferences.currentUIManager.currentAttackModeUI.RevertLastUsedAction();
                    currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshButtonsCanBeSelected();

                    if (MyPlayerControlManagerEntity.ActualPlayerControlActionCount() == 0)
                    {
                        currentLevelReferences.currentUIManager.SetExecuteTurnButton(false);
                    }
                    
                    currentLevelReferences.currentLevelManager.MyEntity.ClearCommandsToPreview();
                }
                
                RefreshCurrentStateFeedback();
            }
        }
        
        /// <summary>
        /// Delegates removal of the preview visuals to the button that produced the preview; with
        /// no preview nothing happens.
        /// </summary>
        public void DeletePlayerControlActionPreview() {
            if (MyPlayerControlManagerEntity.previewedAction != null) {
                MyPlayerControlManagerEntity.previewedAction.UIactionButtonUsed.DeleteActionPreview();
            }
        }

        /// <summary>
        /// Hands the confirmed commands to the level manager's execution queue, ends the selected
        /// character's control for this turn and returns to idle. The commands are copied into a
        /// new list before being queued.
        /// </summary>
        public void ExecuteTurn() {


            TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("executeTurn_ID", 1);
            
            MechaBehaviour myMecha = SelectedCharacter as MechaBehaviour;

            if (myMecha != null) {
                myMecha.MyMechaEntity.myPortrait.RefreshAlreadyUseMechaFeedback(true);
            }
            
            currentLevelReferences.currentUIManager.currentAttackModeUI.DeleteAllActions();
            List<Command> turnCommands = new List<Command>(MyPlayerControlManagerEntity.GetActualTurnCommands());
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueue(turnCommands);

            SelectedCharacter.EndCharacterTurnControl();
            StartIdleState();
            
            myMecha.ChangeBetweenFlags(true);
        }

        #endregion

        #region Visuals

        /// <summary>
        /// Effect tiles and the aim preview are cleared first, then redrawn just when the selected
        /// tile is inside the current module range; outside it, the board shows no effect area.
        /// </summary>
        public void UpdateTilesWhereModuleHasEffect() {
            DeleteTilesWhereModuleHasEffect();

            if (MyPlayerControlManagerEntity.availableTilesInModuleRange.Contains(SelectedTile)) {
                MyPlayerControlManagerEntity.tilesWhereModuleHasEffect = SelectedCharacter.GetActiveModuleTilesEffectPosition(SelectedTile);
                DrawSelectedWeaponAimEffect();
                DrawTilesWhereModuleHasEffect();
            }
        }

        /// <summary>
        /// Clears the old range highlight, asks the selected character for its active module's
        /// range tiles, then highlights them.
        /// </summary>
        public void UpdateAvailableTilesInModuleRange() {
            DeleteAvailableTilesInModuleRange();
            MyPlayerControlManagerEntity.availableTilesInModuleRange = SelectedCharacter.GetActiveModuleTilesRangePositions();
            DrawAvailableTilesInModuleRange();
        }

        /// <summary>
        /// Movement tiles are computed from the selected character's current tile, limited by its
        /// remaining movements this turn, and copied into a new list owned by the entity.
        /// </summary>
        public void UpdateAvailableTilesForMovement() {
            DeleteAvailableTilesForMovement();

            TileBehaviour currentMechaTile = SelectedCharacter.MyCharacterEntity.currentCharacterInfo.currentTile;
            int maxTilesInRange = SelectedCharacter.MyCharacterEntity.RemainingMovementsInTurn;

            MyPlayerControlManagerEntity.availableTilesForMovement = new List<TileBehaviour>(currentLevelReferences.currentTileManager.myEntity.CalculateTilesAvailableForPlayerMovement(currentMechaTile, maxTilesInRange));
            DrawAvailableTilesForMovement();
        }

        /// <summary>
        /// Hover variant: shows the range for any given character instead of the selected one.
        /// </summary>
        public void UpdateAvailableTilesInModuleRange(CharacterBehaviour characterToHover) {
            DeleteAvailableTilesInModuleRange();

            MyPlayerControlManagerEntity.availableTilesInModuleRange = characterToHover.GetActiveModuleTilesRangePositions();
            DrawAvailableTilesInModuleRange();
        }

        /// <summary>
        /// Enemies use the numberOfTilesMovement of the last entry in their movement-attack range
        /// list (index ^1) instead of remaining movements; other characters use their remaining
        /// movements.
        /// </summary>
        public void UpdateAvailableTilesForMovement(CharacterBehaviour characterToHover) {
            DeleteAvailableTilesForMovement();

            TileBehaviour currentCharacterTile = characterToHover.MyCharacterEntity.currentCharacterInfo.currentTile;
            EnemyBehaviour currentEnemyBehaviour = characterToHover as EnemyBehaviour;
            int maxMovementNumberToThisEnemy = characterToHover.MyCharacterEntity.RemainingMovementsInTurn;
            
            if (currentEnemyBehaviour != null) {
                maxMovementNumberToThisEnemy = currentEnemyBehaviour.myEnemyEntity.enemyMovementAttackRangesList[^1].numberOfTilesMovement;
            }
            
            MyPlayerControlManagerEntity.availableTilesForMovement = new List<TileBehaviour>(currentLevelReferences.currentTileManager.myEntity.CalculateTilesAvailableForPlayerMovement(currentCharacterTile, maxMovementNumberToThisEnemy));
            DrawAvailableTilesForMovement();
        }

        /// <summary>
        /// Draws the attack path from the character, raised to the projectile spawn height, to the
        /// selected tile. Parabola-type attacks sample the trajectory every 0.1 s, for example
        /// maxTime 1.23 gives 12 spheres at t = 0 to 1.1; any sample equal to the start point is
        /// skipped. Line-type attacks get a two-point line renderer.
        /// </summary>
        private void DrawSelectedWeaponAimEffect() {
            var characterPosition = SelectedCharacter.MyCharacterEntity.currentCharacterInfo.GetCharacterPositionInVector3() + 
                                     new Vector3(0, SelectedCharacter.ActiveModuleProyectileSpawnTransform.position.y, 0);
            var selectedTilePosition = SelectedTile.myEntity.GetTileCoordinatesInVector3();
            
            if (SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().movementTrailType == MovementTrail.MovementTrailType.parableSphere) {
                float maxTime = SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().MaxTime(characterPosition, selectedTilePosition, SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.projectileVelocity);
                float actualTime = 0f;
                float timeBetweenSphere = 0.1f;
                int currentNumberOfSphere = Mathf.RoundToInt(maxTime / timeBetweenSphere);

                for (int i = 0; i < currentNumberOfSphere; ++i)
                {
                    var currentPosition = SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().GetCurrentPosition(characterPosition, selectedTilePosition, actualTime, maxTime);

                    if (currentPosition != characterPosition) {
                        GameObject prefabAimPreviewVisual = null;

                        // This module ID uses green spheres; every other module uses red ones,
                        // matching the heal and damage tile colours chosen in
                        // DrawTilesWhereModuleHasEffect.
                        if (SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.ID == "mod_EmergencyDron") {
                            prefabAimPreviewVisual = RepresentationPool.instance.prefab_aimGreenPrevisualizationSphere;
                        }
                        else {
                            prefabAimPreviewVisual = RepresentationPool.instance.prefab_aimRedPrevisualizationSphere;
                        }
                        
                        aimLineSpheresList.Add(Instantiate(prefabAimPreviewVisual, currentPosition, Quaternion.identity, transform));
                    }

                    actualTime += timeBetweenSphere;
                }
            }
            else if (SelectedCharacter.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().movementTrailType == MovementTrail.MovementTrailType.lineRenderer) {
                aimLineRendererObject = Instantiate(RepresentationPool.instance.prefab_aimPrevisualizationLineRenderer, transform);
                LineRenderer lineRenderer = aimLineRendererObject.GetComponent<LineRenderer>();
                lineRenderer.positionCount = 2;

                lineRenderer.SetPosition(0, characterPosition);
                lineRenderer.SetPosition(1, selectedTilePosition);
            }
        }

        /// <summary>
        /// The same module ID marks effect tiles with heal feedback; all other modules mark them
        /// with damage feedback.
        /// </summary>
        private void DrawTilesWhereModuleHasEffect() {
            if (MyPlayerControlManagerEntity.selectedCharacter.MyCharacterEntity.ActiveModuleEntity.ID == "mod_EmergencyDron") {
                for (int i = 0; i < MyPlayerControlManagerEntity.tilesWhereModuleHasEffect.Count; i++) {
                    MyPlayerControlManagerEntity.tilesWhereModuleHasEffect[i].SetTileStateFeedbackHeal(true);
                }
            }
            else {
                for (int i = 0; i < MyPlayerControlManagerEntity.tilesWhereModuleHasEffect.Count; i++) {
                    MyPlayerControlManagerEntity.tilesWhereModuleHasEffect[i].SetTileStateFeedbackDamage(true);
                }
            }
        }

        private void DrawAvailableTilesInModuleRange() {
            for (int i = 0; i < MyPlayerControlManagerEntity.availableTilesInModuleRange.Count; i++) {
                MyPlayerControlManagerEntity.availableTilesInModuleRange[i].SetTileStateFeedbackAttack(true);
            }
        }

        private void DrawAvailableTilesForMovement() {
            for (int i = 0; i < MyPlayerControlManagerEntity.availableTilesForMovement.Count; i++) {
                MyPlayerControlManagerEntity.availableTilesForMovement[i].SetTileStateFeedbackMove(true);
            }
        }

        /// <summary>
        /// Clears range, movement and effect highlights together, including the aim preview through
        /// DeleteTilesWhereModuleHasEffect.
        /// </summary>
        public void DeleteAllTilesStatus() {
            DeleteAvailableTilesInModuleRange();
            DeleteAvailableTilesForMovement();
            DeleteTilesWhereModuleHasEffect();
        }

        public void DeleteSelectedWeaponAimEffect() {
            if (aimLineSpheresList.Count > 0) {
                for (int i = 0; i < aimLineSpheresList.Count; i++) {
                    Destroy(aimLineSpheresList[i]);
                }
                
                aimLineSpheresList.Clear();
            }

            if (aimLineRendererObject != null) {
                Destroy(aimLineRendererObject);
            }
        }

        /// <summary>
        /// Both damage and heal feedback are switched off on every effect tile, since either may
        /// have been set, and then the list is emptied.
        /// </summary>
        public void DeleteTilesWhereModuleHasEffect() {
            DeleteSelectedWeaponAimEffect();

            for (int i = 0; i < MyPlayerControlManagerEntity.tilesWhereModuleHasEffect.Count; i++) {
                MyPlayerControlManagerEntity.tilesWhereModuleHasEffect[i].SetTileStateFeedbackDamage(false);
                MyPlayerControlManagerEntity.tilesWhereModuleHasEffect[i].SetTileStateFeedbackHeal(false);
            }

            MyPlayerControlManagerEntity.tilesWhereModuleHasEffect.Clear();
        }

        public void DeleteAvailableTilesInModuleRange() {
            if (MyPlayerControlManagerEntity.availableTilesInModuleRange.Count > 0) {
                for (int i = 0; i < MyPlayerControlManagerEntity.availableTilesInModuleRange.Count; i++) {
                    MyPlayerControlManagerEntity.availableTilesInModuleRange[i].SetTileStateFeedbackAttack(false);
                }

                MyPlayerControlManagerEntity.availableTilesInModuleRange.Clear();
            }
        }

        /// <summary>
        /// Switches off move feedback on every listed tile and empties the list, so the next draw
        /// starts fresh.
        /// </summary>
        public void DeleteAvailableTilesForMovement() {
            for (int i = 0; i < MyPlayerControlManagerEntity.availableTilesForMovement.Count; i++) {
                MyPlayerControlManagerEntity.availableTilesForMovement[i].SetTileStateFeedbackMove(false);
            }

            MyPlayerControlManagerEntity.availableTilesForMovement.Clear();
        }

        /// <summary>
        /// Shows a transparent movement preview for the character on the given tile, using the same
        /// enemy and mecha movement rules as the hover variant of UpdateAvailableTilesForMovement.
        /// Earlier preview tiles are cleared first; characters that have ended their turn get no
        /// preview. The tile must hold a character.
        /// </summary>
        public void DrawTilesWhenOverlayPointer(TileBehaviour currentMechaTile) {
            DeleteTilesWhenOverlayPointer();

            int maxTilesInRange = currentMechaTile.myEntity.CharacterInTile.MyCharacterEntity.RemainingMovementsInTurn;
            EnemyBehaviour currentEnemyBehaviour = currentMechaTile.myEntity.CharacterInTile as EnemyBehaviour;
            
            if (currentEnemyBehaviour != null) {
                maxTilesInRange = currentEnemyBehaviour.myEnemyEntity.enemyMovementAttackRangesList[^1].numberOfTilesMovement;
            }

            if (currentMechaTile.myEntity.CharacterInTile.MyCharacterEntity.currentCharacterInfo.HasEndedTheTurn == false) {
                MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles =
                new List<TileBehaviour>(currentLevelReferences.currentTileManager.myEntity.CalculateTilesAvailableForPlayerMovement(currentMechaTile, maxTilesInRange));

                if (MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles.Count > 0) {
                    for (int i = 0; i < MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles.Count; i++) {
                        MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles[i].SetTileStateFeedbackMove(true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Calls SetTileStateFeedbackMove with both flags false on each preview tile to match how
        /// they were drawn, then empties the list.
        /// </summary>
        public void DeleteTilesWhenOverlayPointer() {
            if (MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles.Count > 0) {
                for (int i = 0; i < MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles.Count; i++) {
                    MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles[i].SetTileStateFeedbackMove(false, false);
                }

                MyPlayerControlManagerEntity.overlayPointerTrasparentMovementTiles.Clear();
            }
        }

        #endregion
    }
}
