/*
 * Drives the in-level HUD of a turn-based mecha battle. InitializeUIPrevStart runs once with a
 * LevelReferences bundle, and outside callers then refresh the HUD as turns, health, heat,
 * objectives and contracts change. That method stores the references every other method reads,
 * fills the static texts, and subscribes to controller-change, contract and pause events that
 * OnDestroy later removes. Portraits for mechas being placed are created, refreshed and destroyed
 * during placement, while a second portrait list follows mechas in play. Enemy-turn speed lives in
 * one enum field and is pushed to the master controller's time scale and the saved options
 * together. The pause menu flips the global pause flag and a sound low-pass filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Backend;
using Characters;
using Characters.Mechas;
using Characters.Enemies;
using TMPro;
using RunSystems;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RunMapUI;
using Vector3 = UnityEngine.Vector3;
using Rewired;
using States;

/// <summary>
/// Scene component whose serialized references are wired in the editor. Nearly every method assumes
/// currentLevelReferences was already set by InitializeUIPrevStart, and Update reads it every
/// frame.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Portraits built by InitializeUI for mechas in play. They are refreshed whenever health or
    /// heat changes and are the ones the selection frame works on.
    /// </summary>
    private List<Portrait> charactersPortraits = new();
    /// <summary>
    /// Temporary portraits built during unit placement. DestroyPlacinTemporarygPortrait destroys
    /// them and empties this list.
    /// </summary>
    private List<Portrait> placingPortraits = new();

    [HeaderAttribute("HUD")]
    public GameObject pauseMenu;
    public GameObject firstPauseButton;
    public GameObject optionsPauseButton;
    public GameObject loadMainMenuPauseButton;
    public GameObject exitGamePauseButton;

    [SerializeField]
    private GameObject prefabPortrait;
    [SerializeField]
    private GameObject portraitsContainer;
    [SerializeField]
    private GameObject InGamePanelsFitter;

    [HeaderAttribute("Buttons")]
    [SerializeField]
    private Button endTurnButton;
    [SerializeField]
    private GameObject executeTurnButton;
    public GameObject noActionsLeftFeedback;
    [SerializeField]
    public Button startToPlay;
    public GameObject adviceGO;

    /// <summary>
    /// Speed the enemy turn plays at. SetCurrentEnemyTurnSpeed re-applies it after a pause update,
    /// and SpeedUp and SpeedDown step it one level at a time.
    /// </summary>
    [HideInInspector] public enemyTurnSpeedEnum currentEnemyTurnSpeed;
    public enum enemyTurnSpeedEnum
    {
        NormalSpeed,
        X2Speed,
        X4Speed
    }

    public GameObject speedButtonsSettings;
    /// <summary>
    /// Used by position: entry 0 is highlighted for normal speed, 1 for X2 and 2 for X4, so the
    /// list needs at least three buttons in that order.
    /// </summary>
    public List<Button> speedButtonsList;
    [SerializeField]
    private Sprite speedSprite;
    [SerializeField]
    private Sprite speedSpriteSelected;
    [SerializeField]
    private Toggle toggleAdvice;

    /// <summary>
    /// Each entry must carry a ButtonImageController, because ShowOrHideButtonsForControllers
    /// fetches it and calls ChangeImage whenever the input device changes.
    /// </summary>
    [SpaceAttribute(25f)]
    [SerializeField]
    private List<GameObject> buttonsToChangeWithControllersInUIManager = new();

    public Image holdButtonImage;
    [HideInInspector] public float holdButtonTimer;
    [HideInInspector] public bool itsHoldingButton;

    [HeaderAttribute("ATTACK MODE")]
    [SerializeField]
    public AttackModeUI currentAttackModeUI;

    [HeaderAttribute("INFO PANEL")]
    [SerializeField]
    private TweenLauncher pilotInfoPanel;
    [SerializeField]
    public Transform infoPanelContainer;
    /// <summary>
    /// Only one panel of each kind is kept here. Each Instantiate method destroys the one held in
    /// its field before creating the next.
    /// </summary>
    private GameObject currentInfoEnemyPanel;
    private GameObject currentInfoTileElementPanel; 
    private GameObject currentInfoTileEffectPanel;

    [HeaderAttribute("BIOME PANEL")]
    public Image biomeEffectIcon;
    public TextMeshProUGUI biomeEffectText;
    public TextMeshProUGUI levelNameText;

    /// <summary>
    /// Each boss bar is two overlapping sliders. RefreshLifeBarBoss puts the smaller of the current
    /// and preview values on the light slider and the larger on the dark one.
    /// </summary>
    [HeaderAttribute("BOSS LIFE BAR")]
    [SerializeField]
    public GameObject bossLifeBar;
    [SerializeField]
    private Slider bossLightHealthBar;
    [SerializeField]
    private Slider bossDarkHealthBar;
    [SerializeField]
    private TextMeshProUGUI bossHealthBarText;
    [SerializeField]
    private TextMeshProUGUI bossHealthBarName1;

    [SerializeField]
    public GameObject bossLifeBar2;
    [SerializeField]
    private Slider bossLightHealthBar2;
    [SerializeField]
    private Slider bossDarkHealthBar2;
    [SerializeField]
    private TextMeshProUGUI bossHealthBarText2;
    [SerializeField]
    private TextMeshProUGUI bossHealthBarName2;

    [SerializeField]
    private Slider bossLightHeatBar1;
    [SerializeField]
    private Slider bossDarkHeatBar1;
    [SerializeField]
    private TextMeshProUGUI bossHeatBar1Text;

    [SerializeField]
    private Slider bossLightHeatBar2;
    [SerializeField]
    private Slider bossDarkHeatBar2;
    [SerializeField]
    private TextMeshProUGUI bossHeatBar2Text;

    [HeaderAttribute("TURN")]
    public GameObject playerTurnPanel;
    public TextMeshProUGUI playerTurnsRemainingText;
    public GameObject enemyTurnPanel;
    public float timeToFadeOutTurnPanel;
    public GameObject initialObjectivePanel;
    public TextMeshProUGUI initialObjectivePanelText;
    public float timeToFadeOutInitialObjectivePanel;
    public GameObject placeMechaPanel;
    public GameObject placeMechaPanelInfo;
    public TextMeshProUGUI placeMechaPanelText;
    public float timeToFadeOutPlaceMechasPanel;

    [HeaderAttribute("UNIT PLACEMENT")]
    TextMeshProUGUI currentUnitsPlaced;

    [HeaderAttribute("VICTORIA/DEFEAT")]
    [SerializeField]
    private Image blackBackground;

    [HeaderAttribute("OBJECTIVES")]
    [SerializeField]
    private TextMeshProUGUI currentObjectiveText;
    public GameObject objectivePanel;
    public GameObject contractPerksPanel;
    [SerializeField]
    private TextMeshProUGUI progressNameText;
    [SerializeField]
    private GameObject objectiveProgressPanel;
    [SerializeField]
    private TextMeshProUGUI currentObjectiveProgressText;
    /// <summary>
    /// Denominator of the objective progress text. SetTotalObjectivesText counts it once at level
    /// setup, and what it counts depends on the objective type.
    /// </summary>
    private int initialLevelObjectivesCount;

    [SerializeField]
    private TextMeshProUGUI currenctTurnsText;

    [HeaderAttribute("CONTRACT")]
    [SerializeField]
    private CurrentContractInfo contractInfo;
    [SerializeField]
    private RunUI_CompletedContractIconsPanel contractIconsPanel;

    [HeaderAttribute("LEVEL INFO")]
    public GameObject controlsAndBiomeEffectsPanel;
    public GameObject bossBarsPanel;
    public TextMeshProUGUI repairPenaltyText;
    public TextMeshProUGUI moneyPenaltyText;
    [HideInInspector] public LevelReferences currentLevelReferences;
    [SerializeField] 
    public TweenLauncher tweenLauncher;

    /// <summary>
    /// Stores the level references and fills the objective, turn, biome and level-name texts before
    /// play starts. It must run before any other method here, Update included, because they all
    /// read currentLevelReferences.
    /// </summary>
    public void InitializeUIPrevStart(LevelReferences _currentLevelReferences)
    {
        currentLevelReferences = _currentLevelReferences;
        TileManagerEntity currentTileManagerEntity = _currentLevelReferences.currentTileManager.myEntity;

        SetObjectiveText(currentObjectiveText);
        // The turn counter shows executed turns over the level's turn limit, for example 3 / 10.
        currenctTurnsText.text = currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns.ToString() + " / " + currentTileManagerEntity.numberOfTurns.ToString();

        RepresentationPool.BiomeType myBiomeType = currentTileManagerEntity.currentRunNodeTypeEntity.PlanetBiome;
        // Turns the biome heat multiplier into a percentage: a multiplier of 1.25 gives (1.25 - 1)
        // * 100 = 25.
        float biomeEffectNumber = (Characters.CharacterEntity.GetBiomeHeatMultiplier(myBiomeType) - 1f) * 100f;
        biomeEffectIcon.sprite = RepresentationPool.instance.GetUISpritesRepresentation(myBiomeType.ToString());

        // Default has its own if, so the Desert/Acid chain below still runs for it but matches
        // neither. Default text shows the number without a plus sign. Biomes other than Default,
        // Desert and Acid leave biomeEffectText as it was.
        if(myBiomeType == RepresentationPool.BiomeType.Default)
            biomeEffectText.text = "<b>" + LocalizationManager.GetLocalizedValue(currentTileManagerEntity.currentRunNodeTypeEntity.GetBiomeDescription(), biomeEffectText) + ":</b> \n" + biomeEffectNumber.ToString() + "% " + LocalizationManager.GetLocalizedValue("heat_generated", biomeEffectText);

        // Desert shows the heat percentage with a leading plus, e.g. +25% for a 1.25 multiplier.
        if (myBiomeType == RepresentationPool.BiomeType.Desert)
            biomeEffectText.text = "<b>" + LocalizationManager.GetLocalizedValue(currentTileManagerEntity.currentRunNodeTypeEntity.GetBiomeDescription(), biomeEffectText) + ":</b> \n" + "+" + biomeEffectNumber.ToString() + "% " + LocalizationManager.GetLocalizedValue("heat_generated",biomeEffectText);
        else if (myBiomeType == RepresentationPool.BiomeType.Acid)
        {
            // Acid replaces the heat figure with the damage multiplier, so a damage multiplier of
            // 1.5 shows +50% extra damage.
            biomeEffectNumber = (Characters.CharacterEntity.GetBiomeDAMAGEMultiplier(myBiomeType) - 1f) * 100f;
            biomeEffectText.text = "<b>" + LocalizationManager.GetLocalizedValue(currentTileManagerEntity.currentRunNodeTypeEntity.GetBiomeDescription(), biomeEffectText) + ":</b> \n" + "+" + biomeEffectNumber.ToString() + "% " + LocalizationManager.GetLocalizedValue("extra_damage_biome", biomeEffectText);
        }

        // Applies the controller-dependent button images once now, then again each time the input
        // device changes through the event subscribed next.
        UpdateUIWithInputInUIManager();
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInUIManager;

        //Run contracts
        SetTotalObjectivesText();
        // Progress is computed against initialLevelObjectivesCount, so SetTotalObjectivesText must
        // run just before this.
        RefreshCurrentObjectiveProgress();
        UpdateContractInfo();
        // These run-level subscriptions are removed in OnDestroy. Without that, the events would
        // keep calling into a destroyed UI.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.OnUpdateContractUIEvent += UpdateContractInfo;
        TemporalSingleton<MasterController>.Instance.OnGamePauseUpdated += SetCurrentEnemyTurnSpeed;

        InputManager.instance.IsMouseOnUI = false;
        // The end-turn button stays hidden until SetEndTurnButton makes it visible.
        endTurnButton.gameObject.SetActive(false);

        levelNameText.text = currentTileManagerEntity.currentLevelInfoToCreate.ID;
    }

    /// <summary>
    /// Shows the level panels and the start button once the intro camera pan ends. The place-mecha
    /// banner is shown too and hides itself after timeToFadeOutPlaceMechasPanel seconds through
    /// PlaceMechasCo.
    /// </summary>
    public void ActivateUIAfterCameraPan()
    {
        objectivePanel.SetActive(true);
        contractPerksPanel.SetActive(true);
        placeMechaPanelInfo.SetActive(true);
        controlsAndBiomeEffectsPanel.SetActive(true);
        bossBarsPanel.SetActive(true);

        endTurnButton.gameObject.SetActive(false);
        startToPlay.gameObject.SetActive(true);

        placeMechaPanel.SetActive(true);
        StartCoroutine(PlaceMechasCo());
    }

    IEnumerator PlaceMechasCo()
    {
        // Waiting inside the coroutine leaves the frame loop running while the banner stays up for
        // the configured delay.
        yield return new WaitForSeconds(timeToFadeOutPlaceMechasPanel);
        placeMechaPanel.SetActive(false);
    }
    /// <summary>
    /// Writes the localized objective label for the current level into whichever text is passed in.
    /// Objective types not listed leave the text unchanged.
    /// </summary>
    public void SetObjectiveText(TextMeshProUGUI textToChange)
    {
        RunNodeTypeCombat.ObjectiveType myObjective = currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective;

        if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyAll)
            textToChange.text = LocalizationManager.GetLocalizedValue("objetive_Destroy", textToChange);
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
            textToChange.text = LocalizationManager.GetLocalizedValue("objetive_DestroyObj", textToChange);
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            textToChange.text = LocalizationManager.GetLocalizedValue("objetive_Defend", textToChange);
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.Flee)
            textToChange.text = LocalizationManager.GetLocalizedValue("objetive_Flee", textToChange);
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyBoss)
            textToChange.text = LocalizationManager.GetLocalizedValue("objetive_Boss", textToChange);
    }

    /// <summary>
    /// Creates one portrait per mecha under the portraits container. Portrait i gets background i
    /// from RepresentationPool.Portrait_Backgrounds, so that list must hold at least as many
    /// sprites as there are mechas.
    /// </summary>
    public void InitializeUI(List<MechaBehaviour> mechasInLevel)
    {
        for (int i = 0; i < mechasInLevel.Count; i++)
        {
            Portrait currentPortrait = Instantiate(prefabPortrait, portraitsContainer.transform).GetComponent<Portrait>();
            charactersPortraits.Add(currentPortrait);
            currentPortrait.InitializePortrait(mechasInLevel[i].MyMechaEntity, this);
            // GetComponentInChildren checks the portrait's own object before its children, so an
            // Image on the root receives the background.
            currentPortrait.GetComponentInChildren<Image>().sprite = RepresentationPool.instance.Portrait_Backgrounds[i];
        }
    }
    /// <summary>
    /// Placement portraits are clickable: each one's Button calls SelectMechaOnPlacingPortrait on
    /// that same portrait.
    /// </summary>
    public void InitializePlacingPortraits(List<MechaEntity> mechasToPlace)
    {
        for (int i = 0; i < mechasToPlace.Count; i++)
        {
            Portrait currentPortrait = Instantiate(prefabPortrait, portraitsContainer.transform).GetComponent<Portrait>();
            placingPortraits.Add(currentPortrait);
            currentPortrait.InitializePortrait(mechasToPlace[i], this);
            currentPortrait.GetComponent<Button>().onClick.AddListener(currentPortrait.SelectMechaOnPlacingPortrait);
        }
    }

    /// <summary>
    /// Passes true for each portrait whose mecha is no longer in the to-place list. For example,
    /// with mechas A and B and only B left to place, A's portrait gets true and B's gets false.
    /// </summary>
    public void RefreshPlacingPortraits(List<MechaEntity> mechasToPlace)
    {
        for (int i = 0; i < placingPortraits.Count; i++)
        {
            bool shouldShowIconToAdd = mechasToPlace.Contains(placingPortraits[i].myUnitEntity) == false;
            placingPortraits[i].ShowOrHidePlacedImage(shouldShowIconToAdd);
        }
    }

    /// <summary>
    /// Ends placement. HideUI(false) keeps the portraits container visible but hides the level
    /// panels; then every placing portrait is destroyed and the list emptied, so a second call
    /// finds nothing left.
    /// </summary>
    public void DestroyPlacinTemporarygPortrait()
    {
        HideUI(false);
        for (int i = 0; i < placingPortraits.Count; i++)
        {
            Destroy(placingPortraits[i].gameObject);
        }
        placingPortraits.Clear();
    }

    /// <summary>
    /// Passing true also hides the portraits container. In both cases the end-turn button and the
    /// objective, contract and controls panels are hidden, while the boss bar panel is shown.
    /// </summary>
    public void HideUI(bool _shouldHidePortraits)
    {
        portraitsContainer.SetActive(!_shouldHidePortraits);       

        SetEndTurnButtonInactiveForLevelStart();        
        objectivePanel.SetActive(false);
        contractPerksPanel.SetActive(false);
        controlsAndBiomeEffectsPanel.SetActive(false);

        bossBarsPanel.SetActive(true); //Boss life bar always appears
    }
    /// <summary>
    /// Start-button handler: it hands over to the level manager to begin play and resets the
    /// mouse-over-UI flag to false.
    /// </summary>
    public void OnButtonStartGameAfterPlacingUnits()
    {
        currentLevelReferences.currentLevelManager.StartGame();
        InputManager.instance.IsMouseOnUI = false;
    }

    /// <summary>
    /// Polls input every frame. The pause input requests the opposite of the current pause flag,
    /// and speed inputs are read only while the level state ID equals 2.
    /// </summary>
    private void Update()
    {
        if (InputManager.instance.Pause())
            Activate_DeactivateOptions(!TemporalSingleton<MasterController>.Instance.IsGamePaused);

        if (currentLevelReferences.currentLevelManager.MyEntity.actualLevelState.myID == 2)   
        {
            if (InputManager.instance.SpeedUp())
                SpeedUp();

            if (InputManager.instance.SpeedDown())
                SpeedDown();
        }
    }

    /// <summary>
    /// Unsubscribes what InitializeUIPrevStart subscribed. The contract event sits at the end of a
    /// chain of objects, so each link is null-checked first in case the run has already been torn
    /// down.
    /// </summary>
    private void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInUIManager;
        if (TemporalSingleton<MasterController>.Instance != null && TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity != null && TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity != null)
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.OnUpdateContractUIEvent -= UpdateContractInfo;
        
        TemporalSingleton<MasterController>.Instance.OnGamePauseUpdated -= SetCurrentEnemyTurnSpeed;
    }

    /// <summary>
    /// Always makes the button visible; the argument only controls whether it can be clicked.
    /// </summary>
    public void SetEndTurnButton(bool isActive)
    {
        endTurnButton.gameObject.SetActive(true);
        endTurnButton.interactable = isActive;
    }
    public void SetEndTurnButtonInactiveForLevelStart()
    {
        endTurnButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// End-turn handler. The first loop acts on the first active mecha that has not ended its turn.
    /// If HasAdvicesActivated returns false, it pauses the game and opens the advice prompt;
    /// otherwise it goes straight to the spawners state. The second loop counts mechas that have
    /// ended their turn. When all have, including an empty list where 0 equals 0, it starts the
    /// spawners state.
    /// </summary>
    public void OnPressedEndTurnButton()
    {
        int unitsThatDidActions = 0;
        for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count; i++)
        {
            // The break after the first match means this loop opens at most one prompt or makes
            // one state change.
            if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyMechaEntity.currentCharacterInfo.HasEndedTheTurn == false && this != currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i])
            {
                if (Backend.IgnitedSteelOptions.HasAdvicesActivated() == false)
                {
                    TemporalSingleton<MasterController>.Instance.IsGamePaused = true;
                    adviceGO.SetActive(true);
                    // Resets the toggle so the prompt opens unticked; ChangeAdviceBool stores
                    // whatever the player then picks.
                    toggleAdvice.isOn = false;
                    InputManager.instance.IsMouseOnUI = true;

                    break;
                }
                else
                {
                    InputManager.instance.IsMouseOnUI = false;
                    noActionsLeftFeedback.SetActive(false);
                    currentLevelReferences.currentLevelManager.StartSpawnersState();
                    break;
                }
            }
        }
        for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count; i++)
        {
            if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyMechaEntity.currentCharacterInfo.HasEndedTheTurn == true)
            {
                unitsThatDidActions++;
            }
        }
        // If the first loop already started the spawners state, some mecha was unfinished, so this
        // count cannot match and the state is not started twice.
        if (unitsThatDidActions == currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count)
        {
            InputManager.instance.IsMouseOnUI = false;
            noActionsLeftFeedback.SetActive(false);
            currentLevelReferences.currentLevelManager.StartSpawnersState();
        }
    }

    /// <summary>
    /// Confirm in the advice prompt. It saves the options first so the toggle value written by
    /// ChangeAdviceBool is kept, then unpauses, starts the spawners state and closes the prompt.
    /// </summary>
    public void OnPressedConfirmEndTurnButton()
    {
        IgnitedSteelOptions.Save();
        TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
        InputManager.instance.IsMouseOnUI = false;
        noActionsLeftFeedback.SetActive(false);
        currentLevelReferences.currentLevelManager.StartSpawnersState();
        adviceGO.SetActive(false);
    }

    /// <summary>
    /// Cancel leaves the turn running: it only unpauses, clears the mouse flag and closes the
    /// prompt.
    /// </summary>
    public void OnPressedCancelEndTurnButton()
    {
        TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
        InputManager.instance.IsMouseOnUI = false;
        adviceGO.SetActive(false);
    }

    public void ChangeAdviceBool()
    {
        IgnitedSteelOptions.SetAdvicesActivated(toggleAdvice.isOn);
    }

    public void SetExecuteTurnButton(bool isActive)
    {
        executeTurnButton.SetActive(isActive);
    }

    public void OnPressedExecuteTurnButton()
    {
        InputManager.instance.IsMouseOnUI = false;
        currentLevelReferences.currentPlayerControl.ExecuteTurn();
    }

    /// <summary>
    /// All three speed methods follow the same steps. Each sets the master controller's time scale,
    /// stores the enum, saves the factor in the options, then resets all buttons to the plain
    /// sprite before highlighting its own. The factors are 1, 2 and 4.
    /// </summary>
    public void ChangeEnemyTurnSpeedToNormal()
    {
        //Set state
        TemporalSingleton<MasterController>.Instance.SetTimeScale(1);
        
        //Set feedback
        currentEnemyTurnSpeed = enemyTurnSpeedEnum.NormalSpeed;
        IgnitedSteelOptions.SetCurrentEnemyTurnSpeed(1);
        ResetButtonsFeedback();
        speedButtonsList[0].image.sprite = speedSpriteSelected;
    }

    public void ChangeEnemyTurnSpeedToX2()
    {
        //Set state
        TemporalSingleton<MasterController>.Instance.SetTimeScale(2);
        
        //Set feedback
        currentEnemyTurnSpeed = enemyTurnSpeedEnum.X2Speed;
        IgnitedSteelOptions.SetCurrentEnemyTurnSpeed(2);
        ResetButtonsFeedback();
        speedButtonsList[1].image.sprite = speedSpriteSelected;
    }

    public void ChangeEnemyTurnSpeedToX4()
    {
        //Set state
        TemporalSingleton<MasterController>.Instance.SetTimeScale(4);
        
        //Set feedback
        currentEnemyTurnSpeed = enemyTurnSpeedEnum.X4Speed;
        IgnitedSteelOptions.SetCurrentEnemyTurnSpeed(4);
        ResetButtonsFeedback();
        speedButtonsList[2].image.sprite = speedSpriteSelected;
    }

    /// <summary>
    /// Handler for the pause-updated event. When the game is not paused and the level state ID is 2
    /// or 5, it re-runs the speed method that matches currentEnemyTurnSpeed, so the time scale and
    /// button highlight follow the stored speed again.
    /// </summary>
    public void SetCurrentEnemyTurnSpeed()
    {
        if (TemporalSingleton<MasterController>.Instance.IsGamePaused == false)
        {
            if (currentLevelReferences.currentLevelManager.MyEntity.actualLevelState.myID == 2 ||
                currentLevelReferences.currentLevelManager.MyEntity.actualLevelState.myID == 5)
            {
                if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.NormalSpeed)
                {
                    ChangeEnemyTurnSpeedToNormal();
                }
                else if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.X2Speed)
                {
                    ChangeEnemyTurnSpeedToX2();
                }
                else if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.X4Speed)
                {
                    ChangeEnemyTurnSpeedToX4();
                }
            }
        }
    }

    public void ResetButtonsFeedback()
    {
        for (int i = 0; i < speedButtonsList.Count; i++)
        {
            speedButtonsList[i].image.sprite = speedSprite;
        }
    }
    /// <summary>
    /// Steps up one level and does nothing at X4, so repeated presses stop there: Normal, X2, X4,
    /// X4.
    /// </summary>
    public void SpeedUp()
    {
        if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.NormalSpeed)
        {
            ChangeEnemyTurnSpeedToX2();
        }
        else if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.X2Speed)
        {
            ChangeEnemyTurnSpeedToX4();
        }
    }

    /// <summary>
    /// Mirror of SpeedUp, stopping at Normal: X4, X2, Normal, Normal.
    /// </summary>
    public void SpeedDown()
    {
        if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.X4Speed)
        {
            ChangeEnemyTurnSpeedToX2();
        }
        else if (currentEnemyTurnSpeed == enemyTurnSpeedEnum.X2Speed)
        {
            ChangeEnemyTurnSpeedToNormal();
        }
    }

    /// <summary>
    /// Skipped until InitializeUIPrevStart has set currentLevelReferences. Rewrites the turn
    /// counter, and refreshes the contract panel only when the active store contract is
    /// upg_currencyReward.
    /// </summary>
    public void RefreshCurrentTurns(int currentTurns)
    {
        if (currentLevelReferences != null)
        {
            currenctTurnsText.text = currentTurns.ToString() + " / " + currentLevelReferences.currentTileManager.myEntity.numberOfTurns.ToString();
            var currentContract = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetActiveStoreContract();
            if (currentContract != null && currentContract.ID == "upg_currencyReward")
                UpdateContractInfo();
        }
    }

    /// <summary>
    /// Fixes the progress denominator at setup. DestroyAll uses the active enemy count,
    /// DestroyObjective and Defend use the objective count, and Flee uses the mechas to add.
    /// DestroyBoss uses the number of active enemies carrying a BossBehaviour. Any other type keeps
    /// the previous value.
    /// </summary>
    void SetTotalObjectivesText()
    {
        RunNodeTypeCombat.ObjectiveType myObjective = currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective;

        if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyAll)
            initialLevelObjectivesCount = currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count;
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective || myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            initialLevelObjectivesCount = currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Count;
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.Flee)
            initialLevelObjectivesCount = currentLevelReferences.currentLevelManager.MyEntity.mechasToAddAtStart.Count;
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyBoss)
        {
            initialLevelObjectivesCount = 0;
            for (int i = 0; i < currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count; i++)
            {
                // A missing component converts to false here, so only enemies with a BossBehaviour
                // are counted.
                if (currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel[i].GetComponent<BossBehaviour>())
                    initialLevelObjectivesCount += 1;
            }
        }
    }

    public void RefreshCurrentObjectiveProgress()
    {
        RunNodeTypeCombat.ObjectiveType myObjective = currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective;

        if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyAll)
        {
            progressNameText.SetText(LocalizationManager.GetLocalizedValue("objective_DestroyProgress", progressNameText));

            // Defeated enemies are all enemies ever created minus those still active. For example,
            // 12 created and 4 active against a setup count of 10 gives 8 / 10. The left side
            // counts enemies created after setup too, while the right side stays fixed.
            int currentEnemiesDefeated = currentLevelReferences.currentTileManager.myEntity.allEnemiesCreated.Count - currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count;
            currentObjectiveProgressText.text = currentEnemiesDefeated.ToString() + " / " + initialLevelObjectivesCount.ToString();
        }            
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
        {
            progressNameText.SetText(LocalizationManager.GetLocalizedValue("objective_DestroyObjProgress", progressNameText));

            // Captured objectives are the setup count minus those still listed, e.g. 3 at setup
            // with 1 left gives 2 / 3.
            int currentGeneratorsCaptured = initialLevelObjectivesCount - currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Count;
            currentObjectiveProgressText.text = currentGeneratorsCaptured.ToString() + " / " + initialLevelObjectivesCount.ToString();
        }
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
        {
            progressNameText.SetText(LocalizationManager.GetLocalizedValue("objective_DefendProgress", progressNameText));

            // Defend shows how many objectives remain against the setup count, e.g. 2 / 3 after
            // one is lost.
            int currentGeneratorsPreserved = currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Count;
            currentObjectiveProgressText.text = currentGeneratorsPreserved.ToString() + " / " + initialLevelObjectivesCount.ToString();
        }
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.Flee)
        {
            progressNameText.SetText(LocalizationManager.GetLocalizedValue("objective_FleeProgress", progressNameText));

            // Counts flee tiles that a mecha currently occupies.
            int currentTilesFled = 0;
            for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.tilesToFlee.Count; i++)
            {
                TileBehaviour currentTile = currentLevelReferences.currentLevelManager.MyEntity.tilesToFlee[i];
                if (currentTile.myEntity.CharacterInTile != null && currentTile.myEntity.CharacterInTile is MechaBehaviour)
                {
                    currentTilesFled += 1;
                }
            }
            // The denominator is the active mecha count while any remain, falling back to the
            // setup count when none are active. For example, 2 of 3 mechas on flee tiles gives 2 /
            // 3.
            if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count > 0)
                currentObjectiveProgressText.text = currentTilesFled.ToString() + " / " + currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count.ToString();
            else
                currentObjectiveProgressText.text = currentTilesFled.ToString() + " / " + initialLevelObjectivesCount.ToString();
        }
        else if (myObjective == RunNodeTypeCombat.ObjectiveType.DestroyBoss)
        {
            progressNameText.SetText(LocalizationManager.GetLocalizedValue("objective_BossProgress", progressNameText));

            int currentBossesPreserved = 0;
            for (int i = 0; i < currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count; i++)
            {
                EnemyBehaviour currentEnemy = currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel[i];
                if (currentEnemy.GetComponent<BossBehaviour>())
                {
                    // Uses preview health, so a boss whose previewed damage would bring it to 0
                    // already counts as defeated.
                    if (currentEnemy.myEnemyEntity.CurrentHealthPreview > 0)
                        currentBossesPreserved++;
                }
            }
            // Defeated bosses are the setup count minus bosses still above 0, e.g. 2 bosses with
            // one previewed at 0 gives 1 / 2.
            int finalNumber = initialLevelObjectivesCount - currentBossesPreserved;
            currentObjectiveProgressText.text = finalNumber.ToString() + " / " + initialLevelObjectivesCount.ToString();
        }
    }

    /// <summary>
    /// Refreshes every in-play portrait, the attack-mode heat bar when that panel is open, and the
    /// contract panel only for the two contract IDs checked below.
    /// </summary>
    public void RefreshInGameHealthAndHeat()
    {
        for (int i = 0; i < charactersPortraits.Count; i++)
        {
            charactersPortraits[i].RefreshHealthAndHeatOnPortraits();
            charactersPortraits[i].RefreshTurnEndedFeedbackOnPortraits();
        }
        if (currentAttackModeUI.gameObject.activeSelf)
        {
            currentAttackModeUI.RefreshHeatBar();
        }

        // Null-conditional access lets this run with no current run or contracts, leaving
        // currentContract null so nothing is refreshed.
        var currentContract = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.Contracts?.GetActiveStoreContract();
        if (currentContract != null)
        {
            if (currentContract.ID == "upg_initialRandomStunt" ||
                currentContract.ID == "upg_combatEndRepair")
                UpdateContractInfo();
        }
    }

    /// <summary>
    /// Shows the attack-mode panel and initializes it for the given mecha. HideSelectedMechaModeUI
    /// undoes this and also hides its modules button.
    /// </summary>
    public void ShowSelectedMechaModeUI(MechaBehaviour mechaInPanel)
    {
        currentAttackModeUI.gameObject.SetActive(true);
        currentAttackModeUI.Init(mechaInPanel);
    }
    public void HideSelectedMechaModeUI()
    {
        currentAttackModeUI.gameObject.SetActive(false);
        currentAttackModeUI.ShowModulesButton(false);
    }

    /// <summary>
    /// Clears the hover frame on every in-play portrait and then sets it on the chosen one, so at
    /// most one portrait in that list is framed.
    /// </summary>
    public void ActivateMechaSelectionFrame(Portrait selectedMechaPortrait)
    {
        DeactivateAllMechaSelectionFrame();
        selectedMechaPortrait.MechaHover(true);
    }
    public void DeactivateAllMechaSelectionFrame()
    {
        foreach (var portrait in charactersPortraits)
        {
            portrait.MechaHover(false);
        }
    }
    public void DeactivateMechaPortraitAtDeath(Portrait selectedMechaPortrait)
    {
        selectedMechaPortrait.KillCharacterPortraitFeedback();
    }

    /// <summary>
    /// Refreshes one of two boss bar sets, chosen by _secondBar. A boss at 0 health or less hides
    /// its bar; otherwise the name, the preview / max texts and the sliders are set. For example,
    /// health 40, preview 30 and max 100 give light 0.3, dark 0.4 and the text 30 / 100.
    /// </summary>
    public void RefreshLifeBarBoss(EnemyEntity _bossEnemyEntity, bool _secondBar)
    {
        if (_secondBar == false)
        {
            if (_bossEnemyEntity.CurrentHealth <= 0)
            {
                bossLifeBar.SetActive(false);
            }
            else
            {
                bossHealthBarName1.SetText(LocalizationManager.GetLocalizedValue(_bossEnemyEntity.characterName, bossHealthBarName1));

                if (!bossLifeBar.activeSelf)
                    bossLifeBar.SetActive(true);

                bossHealthBarText.text = _bossEnemyEntity.CurrentHealthPreview.ToString() + " / " + _bossEnemyEntity.MaxHealth.ToString();
                // The smaller of current and preview fills the light slider and the larger the
                // dark one, so a preview in either direction shows as the gap between them.
                if (_bossEnemyEntity.CurrentHealth < _bossEnemyEntity.CurrentHealthPreview)
                {
                    bossLightHealthBar.value = (float)_bossEnemyEntity.CurrentHealth / _bossEnemyEntity.MaxHealth;
                    bossDarkHealthBar.value = (float)_bossEnemyEntity.CurrentHealthPreview / _bossEnemyEntity.MaxHealth;
                }
                else
                {
                    bossLightHealthBar.value = (float)_bossEnemyEntity.CurrentHealthPreview / _bossEnemyEntity.MaxHealth;
                    bossDarkHealthBar.value = (float)_bossEnemyEntity.CurrentHealth / _bossEnemyEntity.MaxHealth;
                }

                bossHeatBar1Text.text = _bossEnemyEntity.CurrentHeatPreview.ToString() + " / " + _bossEnemyEntity.MaxHeat.ToString();
                // Heat follows the same rule, e.g. heat 20, preview 50 and max 100 give light 0.2
                // and dark 0.5.
                if (_bossEnemyEntity.CurrentHeat < _bossEnemyEntity.CurrentHeatPreview)
                {
                    bossLightHeatBar1.value = (float)_bossEnemyEntity.CurrentHeat / _bossEnemyEntity.MaxHeat;
                    bossDarkHeatBar1.value = (float)_bossEnemyEntity.CurrentHeatPreview / _bossEnemyEntity.MaxHeat;
                }
                else
                {
                    bossLightHeatBar1.value = (float)_bossEnemyEntity.CurrentHeatPreview / _bossEnemyEntity.MaxHeat;
                    bossDarkHeatBar1.value = (float)_bossEnemyEntity.CurrentHeat / _bossEnemyEntity.MaxHeat;
                }
            }
        }

        // second bar
        else
        {
            // Same steps for the second boss, using the second set of fields.
            if (_bossEnemyEntity.CurrentHealth <= 0)
            {
                bossLifeBar2.SetActive(false);
            }
            else
            {
                if (!bossLifeBar2.activeSelf)
                    bossLifeBar2.SetActive(true);

                bossHealthBarName2.SetText(LocalizationManager.GetLocalizedValue(_bossEnemyEntity.characterName, bossHealthBarName2));

                bossHealthBarText2.text = _bossEnemyEntity.CurrentHealthPreview.ToString() + " / " + _bossEnemyEntity.MaxHealth.ToString();
                if (_bossEnemyEntity.CurrentHealth < _bossEnemyEntity.CurrentHealthPreview)
                {
                    bossLightHealthBar2.value = (float)_bossEnemyEntity.CurrentHealth / _bossEnemyEntity.MaxHealth;
                    bossDarkHealthBar2.value = (float)_bossEnemyEntity.CurrentHealthPreview / _bossEnemyEntity.MaxHealth;
                }
                else
                {
                    bossLightHealthBar2.value = (float)_bossEnemyEntity.CurrentHealthPreview / _bossEnemyEntity.MaxHealth;
                    bossDarkHealthBar2.value = (float)_bossEnemyEntity.CurrentHealth / _bossEnemyEntity.MaxHealth;
                }

                bossHeatBar2Text.text = _bossEnemyEntity.CurrentHeatPreview.ToString() + " / " + _bossEnemyEntity.MaxHeat.ToString();
                if (_bossEnemyEntity.CurrentHeat < _bossEnemyEntity.CurrentHeatPreview)
                {
                    bossLightHeatBar2.value = (float)_bossEnemyEntity.CurrentHeat / _bossEnemyEntity.MaxHeat;
                    bossDarkHeatBar2.value = (float)_bossEnemyEntity.CurrentHeatPreview / _bossEnemyEntity.MaxHeat;
                }
                else
                {
                    bossLightHeatBar2.value = (float)_bossEnemyEntity.CurrentHeatPreview / _bossEnemyEntity.MaxHeat;
                    bossDarkHeatBar2.value = (float)_bossEnemyEntity.CurrentHeat / _bossEnemyEntity.MaxHeat;
                }
            }
        }
    }

    /// <summary>
    /// Keeps only one enemy panel at a time. A character whose iD is rbt_PlayerTurret gets the
    /// turret panel prefab and every other character gets the enemy panel; both are initialized
    /// through EnemyPanel.
    /// </summary>
    public void InstantiateEnemyinfoPanel(CharacterEntity enemyInPanel)
    {   DestroyEnemyInfoPanel(); // Destroy any previous panel

        if (enemyInPanel.iD == "rbt_PlayerTurret")
        {
            currentInfoEnemyPanel = Instantiate(RepresentationPool.instance.Prefab_turretInfoPanel, infoPanelContainer);
            currentInfoEnemyPanel.GetComponent<EnemyPanel>().Init(enemyInPanel);
        }        
        else
        {
            currentInfoEnemyPanel = Instantiate(RepresentationPool.instance.Prefab_enemyInfoPanel, infoPanelContainer);
            currentInfoEnemyPanel.GetComponent<EnemyPanel>().Init(enemyInPanel);
        }
    }
    /// <summary>
    /// Panel colour follows IsPanelBlue for the current level. Level objectives use InitGenerators
    /// with a flag matching the colour, and other elements use Init. The new panel moves to the
    /// first position among the container's children and is stored for the next destroy call.
    /// </summary>
    public void InstantiateTileElementInfoPanel(TileElementEntity tileElementInPanel)
    {
        DestroyTileElementInfoPanel(); //Destroy any previous panel

        GameObject currentPanel;
        if (tileElementInPanel.IsPanelBlue(currentLevelReferences))
        {
            if (tileElementInPanel is TileElementLevelObjetive)
            {
                currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileElementPanelBlueGenerator, infoPanelContainer);
                currentPanel.GetComponent<TileElementPanel>().InitGenerators(tileElementInPanel, true);
            }
            else
            {
                currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileElementPanelBlue, infoPanelContainer);
                currentPanel.GetComponent<TileElementPanel>().Init(tileElementInPanel);
            }

        }
        else
        {
            if (tileElementInPanel is TileElementLevelObjetive)
            {
                currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileElementPanelRed, infoPanelContainer);
                currentPanel.GetComponent<TileElementPanel>().InitGenerators(tileElementInPanel, false);
            }
            else
            {
                // Red panels use the same prefab whether or not the element is an objective; only
                // the init call differs.
                currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileElementPanelRed, infoPanelContainer);
                currentPanel.GetComponent<TileElementPanel>().Init(tileElementInPanel);
            }
        }
        currentPanel.transform.SetAsFirstSibling();

        currentInfoTileElementPanel = currentPanel;
    }

    /// <summary>
    /// Health-pack effects get their own prefab and other effects get the generic one. Both go
    /// through TileEffectPanel.Init and move to the first child position.
    /// </summary>
    public void InstantiateTileEffectInfoPanel(TileEffectState tileEffectInPanel)
    {
        DestroyTileEffectInfoPanel(); //Destroy any previous panel
        GameObject currentPanel;

        if (tileEffectInPanel is TileHealthPackEffectState)
        {
            currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileHealthEffectInfoPanel, infoPanelContainer);
        }
        else
        {
            currentPanel = Instantiate(RepresentationPool.instance.Prefab_tileEffectInfoPanel, infoPanelContainer);
        }
        currentPanel.GetComponent<TileEffectPanel>().Init(tileEffectInPanel);
        currentPanel.transform.SetAsFirstSibling();

        currentInfoTileEffectPanel = currentPanel;
    }

    /// <summary>
    /// The null check uses Unity's object comparison, so a panel that was already destroyed is
    /// skipped.
    /// </summary>
    public void DestroyTileElementInfoPanel()
    {
        if (currentInfoTileElementPanel != null)
            Destroy(currentInfoTileElementPanel);
    }
    public void DestroyTileEffectInfoPanel()
    {
        if (currentInfoTileEffectPanel != null)
            Destroy(currentInfoTileEffectPanel);
    }
    public void DestroyEnemyInfoPanel()
    {
        if (currentInfoEnemyPanel != null)
            Destroy(currentInfoEnemyPanel);
    }

    /// <summary>
    /// Options menu opened from the pause menu; Activate_DeactivateOptions destroys it when the
    /// pause menu closes.
    /// </summary>
    GameObject myOptionsMenu;
    /// <summary>
    /// Creates the options menu as a child of this object, hides the pause menu, and records
    /// optionsPauseButton as the pause menu's buttonToGoBack.
    /// </summary>
    public void OnOptionsButton()
    {
        GameObject currentOptions = Instantiate(RepresentationPool.instance.prefab_OptionsMenu, transform);
        currentOptions.GetComponent<GameOptionsBehaviour>().Init(null, pauseMenu, false);

        myOptionsMenu = currentOptions;
        pauseMenu.SetActive(false);
        pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack = optionsPauseButton;
    }

    /// <summary>
    /// Opens or closes the pause menu. It returns early, after only resetting the cursor, when the
    /// game is paused but the pause menu is hidden, which is the state the advice prompt leaves.
    /// The pause flag is flipped rather than set from isActivated, so callers pass the opposite of
    /// the current flag, as Update does.
    /// </summary>
    public void Activate_DeactivateOptions(bool isActivated)
    {
        Cursor.SetCursor(RepresentationPool.instance.uiSprDefaultCursor, Vector2.zero, CursorMode.Auto);

        if (!pauseMenu.activeSelf && TemporalSingleton<MasterController>.Instance.IsGamePaused) return;

        pauseMenu.GetComponent<PauseMenuBehaviour>().ShowHideConfirmPanel(false);

        pauseMenu.SetActive(isActivated);
        TemporalSingleton<MasterController>.Instance.IsGamePaused = !TemporalSingleton<MasterController>.Instance.IsGamePaused;

        if (isActivated)
        {
            if (InputManager.instance.IsControllingWithMouse == false)
            {
                // Without a mouse, selection moves to the first pause button so a controller can
                // navigate from there.
                MasterUI.Instance.SetNewUISelectedGO(firstPauseButton);
            }

            // Applies a low-pass filter with the value 1800 while paused; it is removed again when
            // the menu closes.
            SoundManager.Instance.SetLowPassFilter(1800f);
        }
        else
        {
            // Closing the pause menu also closes any options menu opened from it.
            if (myOptionsMenu != null)
            {
                Destroy(myOptionsMenu.gameObject);
                myOptionsMenu = null;
            }

            SoundManager.Instance.RemoveLowPassFilter();
        }
    }

    /// <summary>
    /// Opens the confirm panel for returning to the main menu. The listener is removed before being
    /// added, so pressing this several times still calls LoadMainMenu only once per confirm.
    /// </summary>
    public void SetButtonLoadMenu()
    {
        PauseMenuBehaviour pmb = pauseMenu.GetComponent<PauseMenuBehaviour>();
        if (pmb)
        {
            pmb.ShowHideConfirmPanel(true);
            pmb.confirmText.SetText(LocalizationManager.GetLocalizedValue("confirm_leave_mainMenu", pauseMenu.GetComponent<PauseMenuBehaviour>().confirmText));
            pmb.confirmButton.onClick.RemoveListener(LoadMainMenu);
            pmb.confirmButton.onClick.AddListener(LoadMainMenu);

            if (InputManager.instance.IsControllingWithMouse == false)
            {
                MasterUI.Instance.SetNewUISelectedGO(pmb.cancelButton);
            }

            pmb.buttonToGoBack = loadMainMenuPauseButton;
        }
    }

    /// <summary>
    /// Restores normal speed (time scale 1) and closes the pause menu first. It then destroys the
    /// level initializator and this UI before MasterUI switches to the main menu.
    /// </summary>
    public void LoadMainMenu()
    {
        ChangeEnemyTurnSpeedToNormal();
        Activate_DeactivateOptions(false);
        Destroy(currentLevelReferences.currentLevelInitializator.gameObject);
        Destroy(gameObject);

        MasterUI.Instance.BackToMainMenuFromGame();
    }

    /// <summary>
    /// Same confirm flow as SetButtonLoadMenu, with ExitGame added to the confirm button and
    /// exitGamePauseButton as the back target.
    /// </summary>
    public void SetButtonExitGame()
    {
        if (pauseMenu.GetComponent<PauseMenuBehaviour>())
        {
            pauseMenu.GetComponent<PauseMenuBehaviour>().ShowHideConfirmPanel(true);
            pauseMenu.GetComponent<PauseMenuBehaviour>().confirmText.SetText(LocalizationManager.GetLocalizedValue("confirm_exitGame", pauseMenu.GetComponent<PauseMenuBehaviour>().confirmText));
            pauseMenu.GetComponent<PauseMenuBehaviour>().confirmButton.onClick.AddListener(ExitGame);

            if (InputManager.instance.IsControllingWithMouse == false)
            {
                MasterUI.Instance.SetNewUISelectedGO(pauseMenu.GetComponent<PauseMenuBehaviour>().cancelButton);
            }

            pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack = exitGamePauseButton;
        }            
    }

    /// <summary>
    /// Application.Quit has no effect while running inside the Unity editor.
    /// </summary>
    public void ExitGame()
    {
        Application.Quit();
    }

    public void IsCursorOnUI(bool isOnUI)
    {
        InputManager.instance.IsMouseOnUI = isOnUI;
    }


    /// <summary>
    /// Shows the black background and creates the victory panel inside InGamePanelsFitter,
    /// initialized with the level references.
    /// </summary>
    public void Victory()
    {
        blackBackground.gameObject.SetActive(true);
        Instantiate(RepresentationPool.instance.Prefab_VictoryPanelUI, InGamePanelsFitter.transform).GetComponent<VictoryPanelUI>().Init(currentLevelReferences);
    }

    /// <summary>
    /// Plays sequence 0 of the pilot info panel's tween launcher; DeactivateBorderPilotInfoPanel
    /// plays sequence 1.
    /// </summary>
    public void ActivateBorderPilotInfoPanel()
    {
        pilotInfoPanel.LaunchSequence(0);
    }

    public void DeactivateBorderPilotInfoPanel()
    {
        pilotInfoPanel.LaunchSequence(1);
    }

    private void ShowOrHideButtonsForControllers()
    {
        for (int i = 0; i < buttonsToChangeWithControllersInUIManager.Count; i++)
        {
            buttonsToChangeWithControllersInUIManager[i].gameObject.GetComponent<ButtonImageController>().ChangeImage();
        }
    }

    private void UpdateUIWithInputInUIManager()
    {
        ShowOrHideButtonsForControllers();
    }

    /// <summary>
    /// Chooses the contract panel state. An active store contract is displayed. With none active,
    /// the panel hides if the level started without a contract. Otherwise it shows
    /// ContractEnded(false) when rewardsAmmountAtStart still equals ActiveContractCount, and
    /// ContractEnded(true) when it does not. The completed-contract icons are refreshed in every
    /// case.
    /// </summary>
    private void UpdateContractInfo()
    {
        RunManagerEntity runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
        StoreContractEntity contract = runManager.Contracts.GetActiveStoreContract();
        if (contract != null)
            contractInfo.Init(contract, currentLevelReferences);
        else if (currentLevelReferences.currentLevelManager.activeContractAtStart == null)
            contractInfo.panelInfoCurrentChallenge.SetActive(false);
        else if (currentLevelReferences.currentLevelManager.rewardsAmmountAtStart == runManager.Contracts.ActiveContractCount)
        {
            if (currentLevelReferences.currentLevelManager.activeContractAtStart != null)
                contractInfo.ContractEnded(false);
        }
        else if (currentLevelReferences.currentLevelManager.activeContractAtStart != null)
            contractInfo.ContractEnded(true);

        contractIconsPanel.RefreshUI(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity);
    }
}
