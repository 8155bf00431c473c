/*
 * Drives the run-map HUD for one run. Init stores the run manager, then RefreshUI rebuilds the
 * mech portraits, the currency and act texts and the contract panels, and it runs again whenever
 * the contract update event fires. The same manager shows the new-module notice and the icon that
 * flies to the hangar, opens the garage, event and shop panels, and fills the planet hover panel
 * with objective, biome, enemy and bounty portraits. It also owns the pause menu: the pause input
 * toggles it, and the confirm buttons lead to the main menu or quit the application. OnDestroy
 * removes the two subscriptions that Init adds.
 */
using System.Collections.Generic;
using Characters;
using Cysharp.Text;
using Modules;
using RunSystems;
using TMPro;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RunMapUI;
using UnityEngine;
using UnityEngine.UI;
using States;

public class RunUIManager : MonoBehaviour
{
    /// <summary>
    /// Set by Init and read by nearly every method here for the inventory, mechs, act and planet
    /// UI, so those methods need Init to have run first.
    /// </summary>
    [HideInInspector] public RunManagerBehaviour currentRunManagerBehaviour;

    [SerializeField] private Button garageButton;
    public GameObject garageNewModulePanel;
    [SerializeField] private GameObject mechasPortraitContainer;
    [SerializeField] TextMeshProUGUI moneyText;
    [SerializeField] TextMeshProUGUI actText;

    [HideInInspector]
    RunNode firstNodePreview;

    /// <summary>
    /// Every entry must carry a ButtonImageController, because ShowOrHideButtonsForControllers
    /// calls ChangeImage on each one whenever the controller changes; a missing component throws
    /// NullReferenceException.
    /// </summary>
    [Space(25)][SerializeField]
    List<GameObject> buttonsToChangeWithControllersInRunUIManager = new List<GameObject>();

    [Header("InfoNodes")]
    public GameObject infoNodeContainer;

    [Space] public TextMeshProUGUI storeBigButton1Text;
    public TextMeshProUGUI storeBigButton2Text;

    /// <summary>
    /// Filled in run order, one portrait per mech in currentMechasInRun, so GetMechaPortrait(i)
    /// matches mech i until the next RefreshUI destroys and rebuilds the list.
    /// </summary>
    private readonly List<RunUiMechPortraitInfo> _mechaPortraits = new List<RunUiMechPortraitInfo>();
    public int MechaPortraitCount => _mechaPortraits.Count;
    //---- CurrentContract ----
    [Header("Contract")]
    [SerializeField] private CurrentContractInfo contractInfo;
    [SerializeField] private RunUI_CompletedContractIconsPanel contractIconPanel;

    [Space]
    public GameObject pauseMenu;
    public GameObject firstPauseButton;
    public GameObject optionsPauseButton;
    public GameObject loadMainMenuPauseButton;
    public GameObject exitGamePauseButton;

    /// <summary>
    /// Every Activate_DeactivateOptions call flips this flag, whatever argument it receives.
    /// </summary>
    private bool isPaused = false; //Used to close the pause menu and the options menu at the same time

    /// <summary>
    /// Options menu opened from the pause menu, kept so that closing the pause menu can destroy it
    /// too; null when none is open.
    /// </summary>
    private GameObject myOptionsMenu;

    /// <summary>
    /// Parent of the temporary, non-clickable module button that tweens toward the hangar; it is
    /// only activated when a module was unlocked.
    /// </summary>
    [SerializeField]
    private GameObject parentObjectModuleAnimatorToHangar;

    /// <summary>
    /// The run manager must be stored before RefreshUI, since the refresh reads it. Controller
    /// images are applied once, and then again on each controller change.
    /// </summary>
    public void Init(RunManagerBehaviour _currentRunManager, Modules.ModuleEntity _moduleUnlocked)
    {
        currentRunManagerBehaviour = _currentRunManager;
        RefreshUI();
        UpdateUIWithInputInRunUIManager();
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInRunUIManager;
        // Subscribes on the MasterController's current run entity, which is the same entity
        // OnDestroy unsubscribes from, so contract changes rebuild the whole HUD.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.OnUpdateContractUIEvent += RefreshUI;

        //Display notification, module unlocked
        if (currentRunManagerBehaviour.MyEntity.currentInventory.isNewModuleInHangar)
        {
            // The notice stays visible until EnterGarage hides it and clears isNewModuleInHangar.
            garageNewModulePanel.SetActive(true);
            garageButton.GetComponent<TweenLauncher>().LaunchSequence(0);
        }

        //Create module button and update in HangarUI
        InstantiateAndAnimateModuleUnlockedToHangar(_moduleUnlocked);
    }
    /// <summary>
    /// A null module does nothing. Attack and core modules get their matching prefab button, made
    /// non-interactable so the animated copy can't be pressed. Any other module type still
    /// activates and tweens the container, but with no button inside it.
    /// </summary>
    public void InstantiateAndAnimateModuleUnlockedToHangar(Modules.ModuleEntity _moduleUnlocked)
    {
        //Animate module icon to hangar
        if (_moduleUnlocked != null)
        {
            if (_moduleUnlocked is AttackModuleEntity _attackModule)
            {
                AttackModuleButtonBehaviour p_attackModuleEntity = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, parentObjectModuleAnimatorToHangar.transform).GetComponent<AttackModuleButtonBehaviour>();
                p_attackModuleEntity.Init(_attackModule);
                p_attackModuleEntity.GetComponent<Button>().interactable = false;
            }
            else if (_moduleUnlocked is CoreModuleEntity _coreModule)
            {
                CoreModuleButtonBehaviour p_coreModuleEntity = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton, parentObjectModuleAnimatorToHangar.transform).GetComponent<CoreModuleButtonBehaviour>();
                p_coreModuleEntity.Init(_coreModule);
                p_coreModuleEntity.GetComponent<Button>().interactable = false;
            }

            parentObjectModuleAnimatorToHangar.SetActive(true);
            parentObjectModuleAnimatorToHangar.GetComponent<TweenLauncher>().LaunchSequence(0);
        }
    }

    /// <summary>
    /// Valid indices are 0 to MechaPortraitCount - 1; anything outside that throws
    /// ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public RunUiMechPortraitInfo GetMechaPortrait(int index) => _mechaPortraits[index];

    /// <summary>
    /// Each pause press passes the opposite of isPaused, so the first press opens the pause menu
    /// and the next one closes it.
    /// </summary>
    void Update()
    {
        if (InputManager.instance.Pause())
        {
            Activate_DeactivateOptions(!isPaused);
        }
    }

    /// <summary>
    /// The contract unsubscribe is guarded because the MasterController may no longer hold a run
    /// entity when this UI is destroyed.
    /// </summary>
    void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInRunUIManager;
        if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity != null)
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.OnUpdateContractUIEvent -= RefreshUI;
    }

    /// <summary>
    /// Appends portraits without clearing the list first. RefreshUI destroys and clears the old
    /// ones before calling this, and calling it alone would duplicate them.
    /// </summary>
    void InstantiateMechasPortaits()
    {
        for (int i = 0; i < currentRunManagerBehaviour.MyEntity.currentMechasInRun.Count; i++)
        {
            var p_mecha = currentRunManagerBehaviour.MyEntity.currentMechasInRun[i];
            var p_mech = Instantiate(RepresentationPool.instance.prefab_NodeMapMechaPortrait, mechasPortraitContainer.transform)
                .GetComponent<RunUiMechPortraitInfo>();

            _mechaPortraits.Add(p_mech);
            // The pilot sprite is looked up by pilot ID, and the mech icon by mech id plus the
            // selected colour. Max and current health go to the portrait as given.
            p_mech.Init(p_mecha, RepresentationPool.instance.GetUISpritesRepresentation(p_mecha.EquippedPilot.ID),
            RepresentationPool.instance.GetMechaUISpritesIcons(p_mecha.iD, p_mecha.currentMechaColorSelected), p_mecha.MaxHealth, p_mecha.CurrentHealth);

            PilotEntity p_pilot = p_mecha.EquippedPilot;
            // Level 4 is treated as the cap and shows the "max_level" key with an empty body.
            // Otherwise, a level 2 pilot with 30 of 100 points reads "level 2" over "30/100 XP".
            if (p_pilot.pilotLevel == 4)
            {
                p_mech.rootTooltip.Init("max_level", "");
            }
            else
            {
                p_mech.rootTooltip.Init("level " + $"{p_pilot.pilotLevel}", $"{p_pilot.currentLevelPilotExperiencePoints}/"
                    + $"{p_pilot.CurrentLevelPilotLevelUpPoints}" + " XP");
            }
        }
    }

    /// <summary>
    /// Steps run in this order: remove the planet name UI, clear the node selection, advance the
    /// tutorial objective if a tutorial manager exists, and switch to the garage state. Last, the
    /// notice is hidden and the inventory flag is cleared so later Init calls don't show it again.
    /// </summary>
    public void EnterGarage()
    {
        if (currentRunManagerBehaviour.planetNameUi != null)
        {
            Destroy(currentRunManagerBehaviour.planetNameUi);
        }

        currentRunManagerBehaviour.nodeSelected = null;
        currentRunManagerBehaviour.isNodeSelected = false;
        if (TemporalSingleton<MasterController>.Instance.tutorialManager != null)
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager.ProgressInActiveTutorialObjective("entergarageInfo_ID", 1);
        }
        currentRunManagerBehaviour.StartStateGarage();

        //Hide garage new module notification
        garageNewModulePanel.SetActive(false);
        currentRunManagerBehaviour.MyEntity.currentInventory.isNewModuleInHangar = false;
    }
    /// <summary>
    /// Only the garage button is affected; opening the event and shop panels disables it.
    /// </summary>
    public void SetButtonsInteractable(bool isInteractable)
    {
         garageButton.interactable = isInteractable;
    }
    /// <summary>
    /// The options menu is created under this UI and the pause menu is hidden. optionsPauseButton
    /// is stored as the pause menu's buttonToGoBack.
    /// </summary>
    public void OnOptionsButton()
    {
        GameObject options = Instantiate(RepresentationPool.instance.prefab_OptionsMenu, transform);
        options.GetComponent<GameOptionsBehaviour>().Init(null, pauseMenu, false);
        myOptionsMenu = options;
        pauseMenu.SetActive(false);
        pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack = optionsPauseButton;
    }

    /// <summary>
    /// Opening marks the game paused, selects the first pause button when not using the mouse, and
    /// passes 1800 to SoundManager.SetLowPassFilter. Closing also destroys any open options menu,
    /// which is how one press closes both menus, then unpauses and removes the filter.
    /// </summary>
    public void Activate_DeactivateOptions(bool isActivated)
    {
        pauseMenu.SetActive(isActivated);
        isPaused = !isPaused;

        if (isActivated)
        {
            TemporalSingleton<MasterController>.Instance.IsGamePaused = true;
            if (!InputManager.instance.IsControllingWithMouse)
            {
                MasterUI.Instance.SetNewUISelectedGO(firstPauseButton);
            }
            SoundManager.Instance.SetLowPassFilter(1800);
        }
        else
        {
            if (myOptionsMenu != null)
            {
                Destroy(myOptionsMenu.gameObject);
                myOptionsMenu = null;
            }
            TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
            SoundManager.Instance.RemoveLowPassFilter();
        }
    }

    /// <summary>
    /// Shows the confirm panel with localized text. LoadMainMenu is removed before it is added, so
    /// opening this dialog repeatedly still leaves a single LoadMainMenu listener on the confirm
    /// button. For non-mouse input, Cancel gets focus.
    /// </summary>
    public void SetButtonLoadMenu()
    {
        PauseMenuBehaviour _pauseMenuBehaviour = pauseMenu.GetComponent<PauseMenuBehaviour>();
        if (_pauseMenuBehaviour)
        {
            _pauseMenuBehaviour.ShowHideConfirmPanel(true);
            _pauseMenuBehaviour.confirmText.SetText(LocalizationManager.GetLocalizedValue("confirm_leave_mainMenu", pauseMenu.GetComponent<PauseMenuBehaviour>().confirmText));

            _pauseMenuBehaviour.confirmButton.onClick.RemoveListener(LoadMainMenu);
            _pauseMenuBehaviour.confirmButton.onClick.AddListener(LoadMainMenu);
            if (!InputManager.instance.IsControllingWithMouse)
            {
                MasterUI.Instance.SetNewUISelectedGO(_pauseMenuBehaviour.cancelButton);
            }
            _pauseMenuBehaviour.buttonToGoBack = loadMainMenuPauseButton;
        }
    }

    /// <summary>
    /// Unpauses first so the pause flag and audio filter are reset. Then it destroys the run and
    /// this UI before returning to the main menu.
    /// </summary>
    public void LoadMainMenu()
    {
        Activate_DeactivateOptions(false);
        Destroy(currentRunManagerBehaviour.gameObject); //Destroy run when load main menu, if not, double run.
        Destroy(gameObject);
        MasterUI.Instance.BackToMainMenuFromGame();
    }

    /// <summary>
    /// Same flow as SetButtonLoadMenu, but with the exit text, ExitGame on the confirm button and
    /// exitGamePauseButton as the back target.
    /// </summary>
    public void SetButtonExitGame()
    {
        PauseMenuBehaviour _pauseMenuBehaviour = pauseMenu.GetComponent<PauseMenuBehaviour>();
        if (_pauseMenuBehaviour)
        {
            _pauseMenuBehaviour.ShowHideConfirmPanel(true);
            _pauseMenuBehaviour.confirmText.SetText(LocalizationManager.GetLocalizedValue("confirm_exitGame", pauseMenu.GetComponent<PauseMenuBehaviour>().confirmText));

            _pauseMenuBehaviour.confirmButton.onClick.AddListener(ExitGame);
            if (!InputManager.instance.IsControllingWithMouse)
            {
                MasterUI.Instance.SetNewUISelectedGO(_pauseMenuBehaviour.cancelButton);
            }
            _pauseMenuBehaviour.buttonToGoBack = exitGamePauseButton;
        }
    }

    public void ExitGame()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    #region -------------------- ENEMIES TOOLTIP & BOUNTIES TOOLTIP -------------------------
    /// <summary>
    /// Does nothing without a planet name UI. Deploys the flag with index 0 if it is not yet
    /// deployed, then sets the localized objective and biome texts and looks up the biome sprite by
    /// the biome's name.
    /// </summary>
    public void ShowInfoHoverCombat(RunNodeTypeCombat _runNodeTypeCombat)
    {
        if (currentRunManagerBehaviour.planetNameUi != null)
        {
            TextPlanetNameUIBehaviour textPlanetNameUIBehaviour = currentRunManagerBehaviour.planetNameUi.GetComponent<TextPlanetNameUIBehaviour>();
            if (!textPlanetNameUIBehaviour.isFlagDeployed)
            {
                textPlanetNameUIBehaviour.ExecuteFlagAnimation(0, true);
            }

            textPlanetNameUIBehaviour.objetiveText.SetText(LocalizationManager.GetLocalizedValue(_runNodeTypeCombat.GetObjectiveName(), textPlanetNameUIBehaviour.objetiveText));
            textPlanetNameUIBehaviour.environmentText.SetText(LocalizationManager.GetLocalizedValue(_runNodeTypeCombat.GetBiomeDescription(), textPlanetNameUIBehaviour.environmentText));
            textPlanetNameUIBehaviour.enviromentImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(_runNodeTypeCombat.PlanetBiome.ToString());

            // ENEMIES

            // Destroy enemies on possibleEnemiesGO list
            for (int i = 0; i < textPlanetNameUIBehaviour.possibleEnemiesGO.Count; i++)
            {
                // The previous node's portraits are destroyed, so hovering another node replaces
                // them instead of piling them up.
                Destroy(textPlanetNameUIBehaviour.possibleEnemiesGO[i]);
            }
            textPlanetNameUIBehaviour.possibleEnemiesGO.Clear();

            List<EnemyConfig> p_possibleEnemies = _runNodeTypeCombat.GetPossibleEnemiesInNode(); //get a list with possible enemies vs the one shown in ui

            EnemyConfig p_config = _runNodeTypeCombat.GetShownEnemy(); //get the randomly generated enemy

            // Instantiate remaining enemies on possibleEnemiesGO list (ignore first one)
            for (int i = 1; i < p_possibleEnemies.Count; i++)
            {
                // One generic portrait per possible enemy after the first. For example, 3 possible
                // enemies give 2 portraits, and they get no enemy data. The randomly shown enemy's
                // sprite goes to enemyNextCombat instead.
                GameObject _enemy = Instantiate(RepresentationPool.instance.prefab_PossibleEnemyPortrait, textPlanetNameUIBehaviour.possibleEnemiesContainer.transform);
                textPlanetNameUIBehaviour.possibleEnemiesGO.Add(_enemy);
            }

            //Enemy Next Combat
            textPlanetNameUIBehaviour.enemyNextCombat.GetComponent<PossibleEnemiesTooltip>().ChangeEnemyImage(RepresentationPool.instance.GetEnemyUISprites(p_config.enemyPref.iD));
            // Hides the unknown marker so the shown enemy's sprite is visible.
            textPlanetNameUIBehaviour.enemyNextCombat.GetComponent<PossibleEnemiesTooltip>().ShowOrHideUnknownGO(false);

            // BOUNTIES

            // Destroy bounties on possibleBountiesGO list
            for (int i = 0; i < textPlanetNameUIBehaviour.possibleBountiesGO.Count; i++)
            {
                Destroy(textPlanetNameUIBehaviour.possibleBountiesGO[i]);
            }
            textPlanetNameUIBehaviour.possibleBountiesGO.Clear();

            // Instantiate bounties on possibleBountiesGO list
            for (int i = 0; i < _runNodeTypeCombat.modulesList.Count; i++)
            {
                // One bounty portrait per entry in modulesList, each BountyTooltip initialized
                // with its module, after the old ones were destroyed above.
                GameObject _bounty = Instantiate(RepresentationPool.instance.prefab_PossibleBountyPortrait, textPlanetNameUIBehaviour.possibleBountyContainer.transform);
                _bounty.GetComponent<BountyTooltip>().Init(_runNodeTypeCombat.modulesList[i]);
                textPlanetNameUIBehaviour.possibleBountiesGO.Add(_bounty);
            }
        }
    }
    #endregion

    //---------- HOVER EVENT  -----------

    public void ShowInfoHoverEvent()
    {
        // Event nodes only deploy the flag, with index 2; the texts and portraits keep whatever
        // was shown before.
        if (currentRunManagerBehaviour.planetNameUi != null)
        {
            if (!currentRunManagerBehaviour.planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().isFlagDeployed)
            {
                currentRunManagerBehaviour.planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().ExecuteFlagAnimation(2, true);
            }
        }
    }

    //---------- HOVER STORE  -----------

    public void ShowInfoHoverStore()
    {
        // Store hovers behave like event hovers: flag index 2 and no content change.
        if (currentRunManagerBehaviour.planetNameUi != null)
        {
            if (!currentRunManagerBehaviour.planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().isFlagDeployed)
            {
                currentRunManagerBehaviour.planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().ExecuteFlagAnimation(2, true);
            }
        }
    }

    // --------------- Show Event UI ---------------
    public void InstantiateEventUIManager(RunNode _currentNode)
    {
        // Event and shop panels are created under infoNodeContainer, and the garage button is
        // disabled while they are open.
        GameObject _eventUI = Instantiate(RepresentationPool.instance.Prefab_EventUI, infoNodeContainer.transform);
        _eventUI.GetComponent<EventUIManager>().Init(currentRunManagerBehaviour, _currentNode);
        SetButtonsInteractable(false);
    }

    public void InstantiateShopUIManager(RunNode _currentNode)
    {
        GameObject _shopUI = Instantiate(RepresentationPool.instance.Prefab_ShopUI, infoNodeContainer.transform);
        _shopUI.GetComponent<ShopUIManager>().Init(currentRunManagerBehaviour, _currentNode);
        SetButtonsInteractable(false);
    }

    /// <summary>
    /// Full rebuild: every portrait is destroyed and recreated from the current mechs, so health
    /// and XP are always fresh. The act shown is currentRunAct + 1, so act 0 displays as act 1.
    /// </summary>
    public void RefreshUI()
    {
        for (int i = 0; i < _mechaPortraits.Count; i++)
        {
            Destroy(_mechaPortraits[i].gameObject);
        }
        _mechaPortraits.Clear();

        InstantiateMechasPortaits();

        // The currency is followed by a TextMeshPro inline sprite tag with index 7.
        moneyText.text = currentRunManagerBehaviour.MyEntity.currentInventory.currentRunCurrency + " <sprite=7> ";
        actText.text = LocalizationManager.GetLocalizedValue("act", actText) + " " + (currentRunManagerBehaviour.MyEntity.currentRunAct + 1);

        RefreshContractInfo();
    }

    void RefreshContractInfo()
    {
        // With an active store contract, the info panel is filled from it; otherwise the challenge
        // panel is hidden. The completed-contract icons refresh in both cases.
        if (currentRunManagerBehaviour.MyEntity.Contracts.GetActiveStoreContract() != null)
        {
            contractInfo.Init(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetActiveStoreContract());
        }
        else
        {
            contractInfo.panelInfoCurrentChallenge.SetActive(false);
        }

        contractIconPanel.RefreshUI(currentRunManagerBehaviour.MyEntity);
    }

    void ShowOrHideButtonsForControllers()
    {
        for (int i = 0; i < buttonsToChangeWithControllersInRunUIManager.Count; i++)
        {
            buttonsToChangeWithControllersInRunUIManager[i].gameObject.GetComponent<ButtonImageController>().ChangeImage();
        }
    }

    void UpdateUIWithInputInRunUIManager()
    {
        ShowOrHideButtonsForControllers();
    }

    /// <summary>
    /// Hides or shows the garage button entirely, unlike SetButtonsInteractable, which leaves it
    /// visible.
    /// </summary>
    public void ShowHideGarageButton(bool _shouldShow)
    {
        garageButton.gameObject.SetActive(_shouldShow);
    }

    [SerializeField]
    public GameObject allHud;
}
