/*
 * Runs one battle. Init takes a LevelManagerEntity and the level references, copies the end
 * conditions and enters the intro states; Update then drives the current state and two timed
 * command queues every frame. During placement, PlaceUnits, RemoveUnits and the shadow preview
 * move mechas between the waiting list and the board, and StartGame queues their spawn commands
 * and raises enemy stats. After Init, state changes go through TryChange on the entity's
 * actualLevelState. DetectIfGameHasEnded checks the end conditions, EndGame enters the end state,
 * and ShowEndGamePanel picks the victory, run-win or defeat screen, saves stats and stops the
 * command queues.
 */
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Datos que hemos decidido no guardar. La información de LevelManager se calcula al principio del Battle y se lee de nuevo al final del Battle
    /// para actualizar el RunManager. El LevelManager siempre utiliza su propia información dentro de cada Batlle.
    /// </summary>
    private LevelManagerEntity myEntity;

    /// <summary>
    /// Shared hub for the tile manager, UI manager, enemy and player control, camera and level
    /// initializator used throughout this class.
    /// </summary>
    public LevelReferences currentLevelReferences;

    public delegate void VoidDelegate();

    #region Several Events
    /// <summary>
    /// Raised only through the Invoke methods below, which do nothing when there are no
    /// subscribers.
    /// </summary>
    public event VoidDelegate OnPlayerTurnStartReduceTurnsForTileEffects;
    public event VoidDelegate OnPlayerTurnApplyTileEffects;
    public event VoidDelegate OnEnemyTurnApplyTileEffects;
    #endregion

    /// <summary>
    /// Cached once in Init from the run manager, so these keep the contract state from the start of
    /// the battle.
    /// </summary>
    public StoreContractEntity activeContractAtStart;
    public int rewardsAmmountAtStart;

    #region Initialization
    /// <summary>
    /// Entity and references are stored first because StartStatesOnInit and the UI refresh read
    /// them. The level ID is taken from the tile manager's level info to tag the stats.
    /// </summary>
    public void Init(LevelManagerEntity newLevelManagerEntity, LevelReferences newActualLevelReferences)
    {
        this.myEntity = newLevelManagerEntity;
        this.currentLevelReferences = newActualLevelReferences;

        //Esta copia evita que la stack de victoria contenga todas las condiciones de victoria
        myEntity.currentLevelEndConditions = new List<LevelEndCondition>(currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.conditionsToEndTheLevel);

        //Incicializamos los estados de las Maquinas de Estado
        StartStatesOnInit();

        //Preparamos las UI Propias del nivel
        currentLevelReferences.currentUIManager.RefreshCurrentTurns(this.myEntity.playerExecutedTurns);

        //Cacheamos los datos de los contratos que están activos al inicio:
        RunManagerEntity runManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
        activeContractAtStart = runManagerEntity.Contracts.GetActiveStoreContract();
        rewardsAmmountAtStart = runManagerEntity.Contracts.ActiveContractCount;

        MyEntity.levelStats.SetSevelID(currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.ID);

        SoundManager.Instance.RemoveLowPassFilter();
    }

    /// <summary>
    /// Passed to the initial intro state; it is false when the level has any boss.
    /// </summary>
    private bool shouldDoCameraPan = true;

    private void StartStatesOnInit()
    {
        //Le añadimos la comprobacion del boss aqui porque sinceramente no me deja inicializalo dentro del estado, dice que es null...
        bossList = new List<BossBehaviour>();
        // Collects every active enemy that is a BossBehaviour; the count decides whether the boss
        // intro state is entered.
        for (int i = 0; i < currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count; i++)
        {
            if (currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel[i] is BossBehaviour)
            {
                bossList.Add(currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel[i] as BossBehaviour);
            }
        }

        if (bossList.Count > 0)
        {
            shouldDoCameraPan = false;

            //Estado pantalla de Intro de BOSS
            myEntity.actualLevelState = new LevelBossIntroState((int)LevelStates.BossIntro, this, bossList);
            // The boss intro runs its OnEnter here, but the assignment below then replaces it as
            // the current state.
            myEntity.actualLevelState.OnEnter();


        }
        else
        {
            shouldDoCameraPan = true;
        }

        //Estado pantalla de Intro al Nivel
        myEntity.actualLevelState = new LevelInitialIntroState((int)LevelStates.InitialIntro, this, shouldDoCameraPan, bossList.Count == 0 ? true : false);
        myEntity.actualLevelState.OnEnter();

    }
    #endregion

    #region Update Method
    /// <summary>
    /// Order each frame: combat timer, the current state's Execute, the execute queue, then the
    /// preview queue. A command queued by the state this frame can run in the same frame if the
    /// wait has already passed.
    /// </summary>
    private void Update()
    {
        myEntity.levelStats.UpdateTimeInCombat();
        myEntity.actualLevelState.Execute();
        ExecuteCommandsLoop();
        PreviewCommandsLoop();
    }
    #endregion

    #region Start States from somewhere eelse
    /// <summary>
    /// Each Start method builds a fresh state and keeps whatever TryChange on the current state
    /// returns as the new current state.
    /// </summary>
    public void StartIdleState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelIdleState((int)LevelStates.Idle, this));
    }

    public void StartEnemyTurnState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelEnemyTurnState((int)LevelStates.Enemy, this));
    }

    public void StartPlayerTurnState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelPlayerTurnState((int)LevelStates.Player, this));
    }

    public void StartLevelEndState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelEndTurnState((int)LevelStates.LevelEnd, this));
    }

    public void StartSpawnersState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelSpawnersTurnState((int)LevelStates.Spawners, this));
    }

    public void StartPlayerPlacingMechasState()
    {
        myEntity.actualLevelState = myEntity.actualLevelState.TryChange(new LevelPlayerPlacingMechasState((int)LevelStates.PlayerPlacingMechasState, this));
    }
    #endregion

    #region Several invokes

    public void InvokeOnPlayerTurnReduceTileEffectsTurns()
    {
        OnPlayerTurnStartReduceTurnsForTileEffects?.Invoke();
    }

    public void InvokeOnPlayerTurnApplyTileEffects()
    {
        OnPlayerTurnApplyTileEffects?.Invoke();
    }

    public void InvokeOnEnemyTurnApplyTileEffects()
    {
        OnEnemyTurnApplyTileEffects?.Invoke();
    }

    #endregion

    #region Execute commands immediately
    /// <summary>
    /// Bypasses the queue and its timer. It runs the command now and records it as executed,
    /// without touching currentExecuteCommandWaitingTime.
    /// </summary>
    public void ExecuteCommandInstantiately(Command commandToExecute)
    {
        commandToExecute.Execute();
        myEntity.AddCommandToExecutedList(commandToExecute);
    }
    #endregion

    #region Listeners and Invokers
    /// <summary>
    /// Seconds since the last queued command ran, compared against that command's executeTime.
    /// </summary>
    private float commandsExecuteWaitForExecutionCounter;

    /// <summary>
    /// Drains the execute queue in timed batches. For example, with times [0.5, 0, 0.5, 0]: the
    /// first frame runs the first command and sets the wait to 0.5; once more than 0.5 s has
    /// passed, it runs the zero-time command and then the next 0.5 one in the same frame and stops;
    /// after another 0.5 s the last runs.
    /// </summary>
    private void ExecuteCommandsLoop()
    {
        if (myEntity.executeCommandLoop)
        {
            commandsExecuteWaitForExecutionCounter += Time.deltaTime;

            // Strict greater-than: while the wait is 0, any frame's positive deltaTime is enough
            // to start a batch.
            if (myEntity.CommandsInExecuteQueueCount() > 0 && commandsExecuteWaitForExecutionCounter > myEntity.currentExecuteCommandWaitingTime)
            {
                while (myEntity.CommandsInExecuteQueueCount() > 0)
                {
                    Command currentCommand = myEntity.GetCommandToExecute();
                    currentCommand.Execute();
                    this.myEntity.AddCommandToExecutedList(currentCommand);

                    myEntity.currentExecuteCommandWaitingTime = currentCommand.executeTime;
                    // Reset after every command, so the wait counts from the most recent one.
                    commandsExecuteWaitForExecutionCounter = 0;

                    // Zero-time commands chain inside one frame; the first command with a nonzero
                    // time ends the batch and sets the next wait.
                    if (myEntity.currentExecuteCommandWaitingTime != 0)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Seconds since the last preview ran, compared against that command's previewExecuteTime.
    /// </summary>
    private float commandsPreviewWaitForExecutionCounter;
    /// <summary>
    /// Same batching as ExecuteCommandsLoop, but it calls Preview, uses previewExecuteTime and
    /// records into the previewed list. The two queues keep separate timers.
    /// </summary>
    private void PreviewCommandsLoop()
    {
        if (myEntity.executeCommandLoop)
        {
            commandsPreviewWaitForExecutionCounter += Time.deltaTime;

            if (myEntity.CommandsInPreviewQueueCount() > 0 && commandsPreviewWaitForExecutionCounter > myEntity.currentPreviewCommandWaitingTime)
            {
                while (myEntity.CommandsInPreviewQueueCount() > 0)
                {
                    Command currentCommand = myEntity.GetCommandToPreview();
                    currentCommand.Preview();
                    this.myEntity.AddCommandToPreviewedList(currentCommand);

                    myEntity.currentPreviewCommandWaitingTime = currentCommand.previewExecuteTime;
                    commandsPreviewWaitForExecutionCounter = 0;

                    if (myEntity.currentPreviewCommandWaitingTime != 0)
                    {
                        break;
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Portraits are built from mechasToAddAtStart. The update variant is called after each
    /// placement or removal so the portraits track that list.
    /// </summary>
    public void InitializeShowMechasToSpawn()
    {
        currentLevelReferences.currentUIManager.InitializePlacingPortraits(myEntity.mechasToAddAtStart);
    }

    public void UpdateShowMechasToSpawn()
    {
        currentLevelReferences.currentUIManager.RefreshPlacingPortraits(myEntity.mechasToAddAtStart);
    }


    #region MechaSpawnBehaviour

    /// <summary>
    /// Placed-mecha count for this placement phase: PlaceUnits adds one, RemoveUnits subtracts one,
    /// and both report it to the tutorial objective.
    /// </summary>
    [HideInInspector] public int currentMechasPlaced = 0;

    [HideInInspector] public bool hadChangeTile;

    /// <summary>
    /// Places the first waiting mecha on the player's selected tile. Does nothing when none are
    /// waiting.
    /// </summary>
    public void PlaceUnits()
    {
        if (myEntity.mechasToAddAtStart.Count > 0)
        {

            // The preview is destroyed so CreateShadowOfNextMech builds a new one for the next
            // mecha in line.
            Destroy(myEntity.shadowOfNextMech);

            GameObject _mechaRepresentation = Instantiate(RepresentationPool.instance.GetMechaRepresentation(myEntity.mechasToAddAtStart[0].iD), this.transform);
            Characters.Mechas.MechaBehaviour _mechaBehaviour = _mechaRepresentation.GetComponent<Characters.Mechas.MechaBehaviour>();
            _mechaBehaviour.Init(myEntity.mechasToAddAtStart[0], currentLevelReferences, this.currentLevelReferences.currentPlayerControl.SelectedTile.myEntity.GetTileCoordinates());

            myEntity.activeMechasInLevel.Add(_mechaBehaviour);

            // Done before the Remove below, while index 0 still refers to the entry just placed.
            myEntity.mechasToAddAtStart[0].myPortrait.ShowOrHideNextPlacedImage(false);

            // Removal goes by the entity the new behaviour holds, after which the next waiting
            // mecha sits at index 0.
            myEntity.mechasToAddAtStart.Remove(_mechaBehaviour.MyMechaEntity);

            _mechaRepresentation.GetComponent<MechaColorModelInstantiator>().Init(_mechaBehaviour.MyMechaEntity, true);

            bool _aux = false;
            _mechaBehaviour.SetCharacterAsPhantom(ref _aux);
            UpdateShowMechasToSpawn();
            currentMechasPlaced++;

            // The start button becomes usable only once no mechas are waiting; RemoveUnits
            // disables it again.
            if (myEntity.mechasToAddAtStart.Count <= 0)
            {
                currentLevelReferences.currentUIManager.startToPlay.interactable = true;
            }
            SoundManager.Instance.PlaySound("UI_TileHover_sound", false);

            TemporalSingleton<MasterController>.Instance.tutorialManager?.SetProgressInActiveTutorialObjective("placeMechas_ID", currentMechasPlaced);
        }

    }

    /// <summary>
    /// Raises every created enemy's max health and damage by percentages from the act table, looked
    /// up with currentRunAct + 1. Health also adds the contract modifier when that contract reward
    /// is active.
    /// </summary>
    private void InitialEnemyStatModification()
    {
        RunManagerEntity runManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        float valueToAddToHealthPercentage = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "extraEnemyHealthPerAct", runManagerEntity.currentRunAct + 1);
        float valueToAddToHealthPercentage2 = 0;

        if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_extra_enemy_health"))
        {
            valueToAddToHealthPercentage2 = runManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_extra_enemy_health");
        }

        // Percent to fraction: for example, 20 from the act table plus 10 from the contract gives
        // 0.3. A MaxHealth of 50 then passes 15 to RoundToTheNearestX with step 5.
        float healthMultiplier = (valueToAddToHealthPercentage + valueToAddToHealthPercentage2) / 100;

        // Damage uses only the act table; the contract modifier affects health alone.
        float damageMultiplier = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "extraEnemyDamagePerAct", runManagerEntity.currentRunAct + 1) / 100;

        for (int i = 0; i < currentLevelReferences.currentTileManager.myEntity.allEnemiesCreated.Count; i++)
        {
            var enemyEntity = currentLevelReferences.currentTileManager.myEntity.allEnemiesCreated[i];

            int _valueToAdd = (int)BraraVio.Unity.Runtime.Utils.MbsMath.RoundToTheNearestX(enemyEntity.myEnemyEntity.MaxHealth * healthMultiplier, 5f);

            enemyEntity.myEnemyEntity.AddRemoveMaxHealth(_valueToAdd);

            // Max health is raised first and current health set to it, so enemies start the battle
            // at the new maximum.
            enemyEntity.myEnemyEntity.SetCurrentHealthToMaxHealth();

            int _damageValueToAdd = (int)BraraVio.Unity.Runtime.Utils.MbsMath.RoundToTheNearestX(enemyEntity.myEnemyEntity.CurrentCharacterDamage * damageMultiplier, 5f);

            enemyEntity.myEnemyEntity.ActiveModuleEntity.Damage += _damageValueToAdd;
        }
    }

    /// <summary>
    /// Undoes PlaceUnits for a mecha on the board. Its entity goes back to the end of
    /// mechasToAddAtStart, so the placement order can change after a removal.
    /// </summary>
    public void RemoveUnits(GameObject characterToRemove)
    {
        MechaBehaviour _auxMechaBehaviour = characterToRemove.GetComponent<MechaBehaviour>();

        myEntity.activeMechasInLevel.Remove(_auxMechaBehaviour);
        myEntity.mechasToAddAtStart.Add(_auxMechaBehaviour.MyMechaEntity);

        // Clears the tile's occupant so the tile no longer lists the removed mecha.
        if (_auxMechaBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile != null)
        {
            _auxMechaBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.CharacterInTile = null;
        }

        Destroy(_auxMechaBehaviour.gameObject);

        UpdateShowMechasToSpawn();

        currentMechasPlaced--;

        // Any mecha still waiting disables the start button.
        if (myEntity.mechasToAddAtStart.Count > 0)
        {
            currentLevelReferences.currentUIManager.startToPlay.interactable = false;
        }

        TemporalSingleton<MasterController>.Instance.tutorialManager?.SetProgressInActiveTutorialObjective("placeMechas_ID", currentMechasPlaced);

    }
    #endregion

    #region Show next mech
    /// <summary>
    /// Creates the preview model once, for the mecha at index 0, and afterwards only moves it to
    /// the selected tile. mechasToAddAtStart must not be empty while no shadow exists.
    /// </summary>
    public void CreateShadowOfNextMech()
    {
        if (myEntity.shadowOfNextMech == null)
        {
            myEntity.shadowOfNextMech = Instantiate(RepresentationPool.instance.GetMechaRepresentation(myEntity.mechasToAddAtStart[0].iD), this.transform);
            // Its MechaBehaviour is disabled and never given Init, so the shadow is only a visible
            // model.
            myEntity.shadowOfNextMech.GetComponent<Characters.Mechas.MechaBehaviour>().enabled = false;
            myEntity.shadowOfNextMech.GetComponent<MechaColorModelInstantiator>().Init(myEntity.mechasToAddAtStart[0], false);
        }
        myEntity.shadowOfNextMech.transform.position = this.currentLevelReferences.currentPlayerControl.SelectedTile.transform.position;
    }

    /// <summary>
    /// Has no effect while no shadow exists.
    /// </summary>
    public void ShowOrHideShadowOfNextMech(bool hasToShow)
    {
        if (myEntity.shadowOfNextMech != null)
        {
            if (hasToShow)
            {
                myEntity.shadowOfNextMech.SetActive(true);
            }
            else
            {
                myEntity.shadowOfNextMech.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Swaps between the shadow and a placed unit. A null unit falls back to lastUnit. Showing the
    /// shadow hides the unit and remembers it in lastUnit; hiding the shadow shows the unit again
    /// and clears lastUnit.
    /// </summary>
    public void ChangeBetweenMechaPlacedAndShadowOfNextMech(bool hasToShowShadow, GameObject unitToShowOrHide)
    {
        // Non-short-circuit &: both sides are always evaluated, which is harmless here since
        // neither has side effects.
        if (unitToShowOrHide == null & myEntity.lastUnit != null)
        {
            unitToShowOrHide = myEntity.lastUnit;
        }

        if (myEntity.shadowOfNextMech != null & unitToShowOrHide != null)
        {
            if (hasToShowShadow)
            {
                myEntity.shadowOfNextMech.SetActive(true);
                unitToShowOrHide.SetActive(false);
            }
            else
            {
                myEntity.shadowOfNextMech.SetActive(false);
                unitToShowOrHide.SetActive(true);
                unitToShowOrHide = null;
            }
        }
        // Also runs when the shadow or the unit is null, so lastUnit then takes the passed value
        // unchanged.
        myEntity.lastUnit = unitToShowOrHide;
    }


    #endregion

    /// <summary>
    /// Ends placement. It switches to idle, hides each placed model and canvas and lifts its
    /// phantom state before the queued spawn commands run. It clears the spawn-tile feedback, then
    /// queues a spawn and a vibration per mecha, followed by CommandStartGame.
    /// </summary>
    public void StartGame()
    {
        TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("startToPlay_ID", 1);

        StartIdleState();

        for (int i = 0; i < myEntity.activeMechasInLevel.Count; i++)
        {
            myEntity.activeMechasInLevel[i].modelObject.SetActive(false);
            myEntity.activeMechasInLevel[i].ShowInGameCanvas(false);
            myEntity.activeMechasInLevel[i].UnsetCharacterAsPhantom();
        }
        currentLevelReferences.currentUIManager.DestroyPlacinTemporarygPortrait();

        for (int i = 0; i < currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns.Count; i++)
        {
            currentLevelReferences.currentTileManager.myEntity.listWithPossiblePlayersSpawns[i].SetTileStateFeedbackPlayerSpawn(false);
        }

        for (int i = 0; i < myEntity.activeMechasInLevel.Count; i++)
        {
            myEntity.AddCommandToExectuteQueue(new CommandSpawnCharacter(0.6f, myEntity.activeMechasInLevel[i]));
            myEntity.AddCommandToExectuteQueue(new CommandControllerVibration(0f, 0.6f));

        }

        // Queued after all spawns, so the player turn starts only after the queue has run every
        // spawn command.
        this.myEntity.AddCommandToExectuteQueue(new CommandStartGame(0, this, myEntity.activeMechasInLevel));

        // Runs right away, before any of the commands just queued, since the queue is drained
        // later in Update.
        InitialEnemyStatModification();
    }

    #region Check if the end of game has happened
    /// <summary>
    /// Returns true and ends the game at the first end condition that reports completion, in list
    /// order. Returns false while already in the end state, so that state is not entered again.
    /// </summary>
    public bool DetectIfGameHasEnded()
    {
        if (myEntity.actualLevelState.myID != (int)LevelStates.LevelEnd)
        {
            currentLevelReferences.currentUIManager.RefreshCurrentObjectiveProgress();
            for (int i = 0; i < myEntity.currentLevelEndConditions.Count; i++)
            {
                bool hasWon;

                // Every checked condition writes loseConditionSubtitle through the out parameter;
                // the last value is passed to the defeat menu.
                if (myEntity.currentLevelEndConditions[i].IsLevelCompleted(out hasWon, out loseConditionSubtitle, currentLevelReferences))
                {
                    EndGame(hasWon);
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    public bool playerHasWon;

    private string loseConditionSubtitle;

    /// <summary>
    /// Stores the result for ShowEndGamePanel and requests the end state.
    /// </summary>
    public void EndGame(bool _playerHasWon)
    {
        playerHasWon = _playerHasWon;

        StartLevelEndState();
    }

    /// <summary>
    /// Three outcomes: a win that ends the run, a normal win shown after the camera zoom, or a
    /// loss. Stats are saved and the queues stopped immediately, even while the victory coroutine
    /// is still waiting.
    /// </summary>
    public void ShowEndGamePanel()
    {
        if (playerHasWon)
        {

            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.HasEndedTheRun)
            {
                LoadRunEndBehaviourAtRunWin();
            }
            else
            {
                StartCoroutine(VictoryPanelAfterCameraZoom());
            }
        }
        else
        {
            LoadRunEndMenuAtLevelLost();
        }

        MyEntity.levelStats.SetHasLostInLevel(!playerHasWon);

        Backend.IgnitedSteelStatsXML.SaveStatsXML(MyEntity.levelStats);

        // Stops both ExecuteCommandsLoop and PreviewCommandsLoop, including their timers.
        MyEntity.executeCommandLoop = false;
    }


    IEnumerator VictoryPanelAfterCameraZoom()
    {
        TemporalSingleton<MasterController>.Instance.tutorialManager?.EndTutorialAct();

        RunManagerEntity runManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        if (runManagerEntity.IsLastNodeInAct)
        {
            // On the last node of an act, currentRunAct is offset by one: act 2 gives 3 and the
            // long boss music, while acts 0 and 1 get the short one.
            if (runManagerEntity.currentRunAct + 1 >= 3)
            {
                SoundManager.Instance.PlaySound("msc_BossDefeatedLong", false);
            }
            else
            {
                SoundManager.Instance.PlaySound("msc_BossDefeated", false);
            }
        }
        else
        {
            SoundManager.Instance.PlaySound("Victory_sound", false);
        }

        currentLevelReferences.currentUIManager.HideUI(true);

        currentLevelReferences.currentCameraBehaviour.EndLevelCameraZoomOut();
        // Waits the camera's zoomOutTime so the victory panel appears after the zoom-out.
        yield return new WaitForSeconds(currentLevelReferences.currentCameraBehaviour.zoomOutTime);
        currentLevelReferences.currentUIManager.Victory();
    }

    /// <summary>
    /// Called from the victory panel. It tears down the level and its UI, counts the completed
    /// combat and opens the reward screen.
    /// </summary>
    public void GoToRewardScreenFromVictoryPanel()
    {

        Destroy(currentLevelReferences.currentLevelInitializator.gameObject);

        Destroy(currentLevelReferences.currentUIManager.gameObject);

        // Unity destroys objects at the end of the frame, so currentLevelReferences can still be
        // read here after the Destroy calls.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneCompletedCombat(currentLevelReferences);

        Instantiate(RepresentationPool.instance.prefab_UIRewardBehaviour, MasterUI.Instance.transform).GetComponent<UIRewardBehaviour>().Init();

    }

    public void LoadRunEndBehaviourAtRunWin()
    {
        Destroy(currentLevelReferences.currentLevelInitializator.gameObject);
        Destroy(currentLevelReferences.currentUIManager.gameObject);

        // A missing tutorial manager counts as not being a tutorial run.
        if (TemporalSingleton<MasterController>.Instance.tutorialManager?.MyEntity.isTutorialRun ?? false)
        {
            Instantiate(RepresentationPool.instance.prefab_RunEndMenuBehaviourWin, MasterUI.Instance.transform).GetComponent<RunEndMenuBehaviour>().Init(true);
        }
        else
        {
            MasterUI.Instance.FadeIn();
            MasterUI.Instance.InstantiateDialog(DialogBehaviour.DialogType.FinalDialog);
        }
    }

    public void LoadRunEndMenuAtLevelLost()
    {
        SoundManager.Instance.PlaySound("Defeat_sound", false);

        Destroy(currentLevelReferences.currentLevelInitializator.gameObject);
        Destroy(currentLevelReferences.currentUIManager.gameObject);

        MasterUI.Instance.FadeIn();

        // Tutorial runs hand off to the tutorial's own defeat handling and skip the defeat menu
        // and the first-death dialog.
        if (TemporalSingleton<MasterController>.Instance.tutorialManager != null && TemporalSingleton<MasterController>.Instance.tutorialManager.MyEntity.isTutorialRun)
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager.OnLooseOnTutorialAct();
            return;
        }

        //Preguntamos ANTES de pedirle la info al RunController si es la primera vez que perdemos una partida
        bool _shouldDoFirstDeadDialog = !TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedTheFirstRun;

        Instantiate(RepresentationPool.instance.prefab_RunEndMenuBehaviourLose, MasterUI.Instance.transform).GetComponent<RunEndMenuBehaviour>().Init(false, loseConditionSubtitle);

        if (_shouldDoFirstDeadDialog)
        {
            MasterUI.Instance.InstantiateDialog(DialogBehaviour.DialogType.FirstDeathDialog);
        }
    }

    #region Game LevelState

    /// <summary>
    /// Read-only access to the entity; CommandStartGame, for example, reads activeMechasInLevel
    /// through it.
    /// </summary>
    public LevelManagerEntity MyEntity => myEntity;

    #endregion

    #region Game LevelStateBoss
    /// <summary>
    /// Filled in StartStatesOnInit with the active enemies that are BossBehaviour and handed to the
    /// boss intro state.
    /// </summary>
    private List<BossBehaviour> bossList;

    #endregion
}
