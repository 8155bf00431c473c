/*
 * Drives the pre-run equipment screen, from loading the saved squad to starting a run with it.
 * Init wires the sub-panels and starts LoadOnInit, which copies the saved customized mechas into
 * an original/current InitialEquipment pair and then builds the summary, mecha cameras, input hook
 * and hangar scene over several frames. While one slot is being customized, all edits go to
 * _currentEquipment: confirm writes the edited mecha back and makes the original equal the
 * current, and cancel rebuilds the current from a clone of the original. Update polls controller
 * input every frame and routes it by which panel is open. OnButtonStart hands the current
 * equipment to a new RunManagerEntity and destroys the menu, while LoadMainMenu returns to the
 * main menu instead.
 */
using System.Collections;
using System.Collections.Generic;
using Characters;
using Characters.Mechas;
using DG.Tweening;
using Modules;
using Steamworks;
using TMPro;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references are serialized. The camera rig, hangar background and garage overlay are
/// instantiated at runtime under the MasterController transform, not under this object, so they are
/// destroyed explicitly when leaving.
/// </summary>
public class InitialEquipmentSelectionMenuBehaviour : MonoBehaviour, ILoadble
{
    [SerializeField]
    private InitialEquipmentMenuSummary _panelSummary;
    [Space]
    [SerializeField]
    private InitialEquipmentSelectionMenu_Achievements _panelAchievements;
    [SerializeField]
    private InitialEquipmentSelectionMenu_NewGamePlus _panelNewGamePlus;
    [SerializeField]
    private InitialEquipmentSelectionMenu_InfoPanel _panelInfo;
    [SerializeField]
    private InitialEquipmentSelectionMenu_Tabs _panelTabs;
    [Space]
    [SerializeField]
    private InitialEquipmentSelectionMenu_Pack _panelPack;
    [SerializeField]
    private InitialEquipmentSelectionMenu_Pilot _panelPilot;
    [SerializeField]
    private InitialEquipmentSelectionMenu_Mecha _panelMecha;
    [SerializeField]
    private PilotCustomizeNamePopup _popupCustomizePilotName;

    /// <summary>
    /// Objects that ClearScrollRect destroys before emptying the list.
    /// </summary>
    [System.NonSerialized]
    [Space]
    private List<GameObject> currentButtons = new List<GameObject>();

    /// <summary>
    /// Every entry must carry a ButtonImageController. Otherwise GetComponent returns null and
    /// ShowOrHideButtonsForControllers throws when it calls ChangeImage.
    /// </summary>
    [Space(25), SerializeField]
    private List<GameObject> buttonsToChangeWithControllersInInitialEquipmentMenu = new List<GameObject>();

    /// <summary>
    /// Passed by ref to the pilot panel's RefreshPilotsUI, so that panel may rewrite it on each
    /// refresh.
    /// </summary>
    private bool isCurrentPilotCheckingAlreadyEquipped = false;
    /// <summary>
    /// Slot index that currentCustomizedMecha reads from _currentEquipment. ShowMenu sets it, and
    /// SelectMech writes back to it.
    /// </summary>
    private int currentMechCustomizingIndex = 0;

    /// <summary>
    /// Snapshot that a cancel restores from. ShowMenu re-clones it on entry to each slot, and a
    /// confirm makes it point at the same object as _currentEquipment.
    /// </summary>
    private InitialEquipment _originalEquipment =null;
    /// <summary>
    /// Working copy that every edit touches. OnButtonStart passes it to the RunManagerEntity.
    /// </summary>
    private InitialEquipment _currentEquipment =null;

    public InitialEquipment Equipment =>_currentEquipment;
    /// <summary>
    /// Becomes true only at the end of LoadOnInit. Update checks it so the pause button cannot
    /// leave before loading finishes.
    /// </summary>
    public bool IsDone => isDone;

    #region Menu Objects

    // --------------------------------
    //  References
    // --------------------------------
#region References

    [Header("UI")]
    [SerializeField]
    private GameObject deployButton;
    /// <summary>
    /// Button that receives focus whenever input switches to a controller, through
    /// UpdateUIWithInputInInitialEquipment.
    /// </summary>
    [System.NonSerialized, HideInInspector]
    public GameObject firstMenuButton;
    /// <summary>
    /// Set to the clicked mecha's edit button when customization opens. BackToMechaSelection copies
    /// it into firstMenuButton so controller focus returns to that button.
    /// </summary>
    private GameObject firstMechaButton;
    [SerializeField]
    private GameObject subtitleButton;
    [SerializeField]
    private TextMeshProUGUI subtitleText;
    /// <summary>
    /// Garage model of the slot being customized. Its rotation is saved into currentRotation before
    /// each rebuild, so the replacement model keeps the orientation the player left it at.
    /// </summary>
    private GameObject mechaModel;
    /// <summary>
    /// Preview model of the mecha highlighted in the mecha tab. It is passed by ref to
    /// _panelMecha.OpenMechaPanel, so the panel may replace it.
    /// </summary>
    private GameObject mechaCustomModel;
    public MechaGarageVisualization cameraOverlayMechGarage;
    [System.NonSerialized, HideInInspector]
    public InitialEquipmentMechasCameras mechasCameras;
    /// <summary>
    /// Set by every equip or colour change and cleared by BackToMechaSelection. When it is false,
    /// the back action skips the confirmation panel.
    /// </summary>
    private bool hasMadeChanges;

    [Space]
    public GameObject pauseMenu;
    public GameObject firstPauseButton;
    private bool isPaused;

    /// <summary>
    /// Must be set before SelectMechaToCustomize runs, because that method reads its editButton.
    /// </summary>
    [HideInInspector]
    public EquipmentMenuMechaSelectionButton myButtonClicked;

    [Header("CUSTOMIZATION")]
    [SerializeField]
    private GameObject modulesSelectionParent;
    [SerializeField]
    private GameObject confirmCancelChangesPanel = default;
    [SerializeField]
    private GameObject confirmBackPanel = default;
    /// <summary>
    /// Rotation carried from the old garage model to the newly instantiated one and to the preview
    /// model.
    /// </summary>
    public Quaternion currentRotation;
    [System.NonSerialized, HideInInspector]
    public int posMechaToRotate = 0;

    [Space]
    [SerializeField]
    public Animator hangarAnimator;
 
    [SerializeField]
    private Button ConfirmCustomizationButton;
    [SerializeField]
    private Button CancelCustomizationButton;
 
    [SerializeField]
    private TweenLauncher VerticalLayoutTL;
    [SerializeField]
    private TweenLauncher StartRunButtonTL;
    [SerializeField]
    private GameObject cancelButtonInConfirmPanel;
 
   
 
 
 
    [SerializeField]
    private Image holdButtonImage;
    /// <summary>
    /// Seconds the deploy button has been held. It is written straight into fillAmount, which Unity
    /// clamps to 0..1, so the ring is full after one second.
    /// </summary>
    private float holdButtonTimer = 0;
    private bool itsHoldingButton = false;
    private bool isDone = false;
 
 
    [SerializeField]
    private GameObject newGamePlusButtonGO;
 
    [HideInInspector]
    private EquipmentMenuMechaSelectionButton previousButton;
 
    /// <summary>
    /// Last EventSystem selection that CheckIfGameObjectHasChanged has already handled, so
    /// ShowInControllerInfo fires once per selection change instead of every frame.
    /// </summary>
    private GameObject currentGameObjectSelected;
#endregion

    #endregion

    #region INIT
    public void Init()
    {
        // The loading screen is requested first, and the sub-panels are initialised with this
        // behaviour as their owner before the data exists. Everything that needs equipment data is
        // deferred to LoadOnInit.
        MasterUI.Instance.InstantiateLoadingScreen(this, true);
        _panelTabs.Init(this);
        _panelInfo.Init(this);
        _panelPilot.Init(this);
        _panelMecha.Init(this);
        _panelPack.Init(this);


        // The New Game Plus panel is only activated here, once the player statistics say the full
        // game has been completed.
        if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.hasCompletedTheFullGameOnce)
        {
            _panelNewGamePlus.gameObject.SetActive(true);
        }

        StartCoroutine(LoadOnInit());
    }

    private IEnumerator LoadOnInit()
    {
        // Nothing below runs until 0.3 seconds of scaled time have passed after Init.
        yield return new WaitForSeconds(0.3f);

        //Get Current Equipment
        {
            // Slot i receives saved mecha i; for example, three saved mechas fill slots 0, 1 and
            // 2. An empty list leaves a fresh InitialEquipment with nothing set.
            _originalEquipment = new InitialEquipment();
            
            List<MechaEntity> selectedMechas = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentMechasInRunCustomized;
            if (selectedMechas.Count > 0)
            {
                for (int i = 0; i < selectedMechas.Count; i++)
                {
                    _originalEquipment.SetMecha(selectedMechas[i], i);
                }
            }
            // The current equipment is a clone, so edits do not reach the original until a
            // confirm.
            _currentEquipment = _originalEquipment.Clone();
        }
       
        #region SummaryButtonsSetup
        // Each yield return null pushes the next setup step to a later frame.
        yield return null;
        _panelSummary.Init(this);
        // The summary's own coroutine must finish before the cameras are built from the equipment.
        yield return StartCoroutine(_panelSummary.ShowAllAvailableMechs());
        #endregion

        #region MechFarAwayCameraSetUp
        yield return null;
        // Needs _currentEquipment to be assigned above, because it reads slots 0 to 2.
        InitMechasCameras();

        #endregion

        #region ControllerSetup
        yield return null;
        // Applies the current input mode once, then subscribes for later switches. OnDestroy
        // removes the subscription.
        UpdateUIWithInputInInitialEquipment();
        yield return null;
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInInitialEquipment;
        #endregion

        #region EnvironmentSetUp
        //Skybox: Scene
        RenderSettings.skybox = RepresentationPool.instance.skyboxGarageMech;  

        //PostProcessing
        MasterUI.Instance.currentPostProcessVolume.profile =
                RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.InitialEquipment);

        // Parented to the MasterController, so OnDestroy has to destroy the hangar itself.
        // CloseHangar and OpenHangar depend on this animator existing.
        hangarAnimator = Instantiate(
                RepresentationPool.instance.prefab_HangarBackground,
                TemporalSingleton<MasterController>.Instance.transform)
            .GetComponent<Animator>();

        #endregion

        #region DeployAchievementsUserLevel_SetUp
        yield return null;
        // From here on, Update's pause check can exit to the main menu. The achievements panel
        // opens only if the backend reports new unlocks.
        isDone = true;
        if (Backend.IgnitedSteelAchievements.HasNewAchievementsUnlocked)
        {
            _panelAchievements.Activate();
        }
        #endregion
    }
    #endregion

    #region Mecha Cameras
    public void InitMechasCameras()
    {
        // Removes any previous rig first, so repeated calls leave exactly one camera rig in the
        // scene.
        if(mechasCameras)
            Destroy(mechasCameras.gameObject);
        mechasCameras = Instantiate(RepresentationPool.instance.prefab_CamerasMechasInitialEquipment,
                                    TemporalSingleton<MasterController>.Instance.transform)
                                        .GetComponent<InitialEquipmentMechasCameras>();

        // Calling this before LoadOnInit has assigned _currentEquipment throws, because GetMecha
        // is called on a null reference.
        mechasCameras.Init(_currentEquipment.GetMecha(0), _currentEquipment.GetMecha(1), _currentEquipment.GetMecha(2), this);
    }
    #endregion

    #region General

    //---------------------------------
    void Update()
    {
        // Controller input is handled first, then selection changes. Pause only exits outside
        // customization and after loading has finished.
        CheckControllerInputs();
        CheckIfGameObjectHasChanged();
        if (!modulesSelectionParent.activeSelf && InputManager.instance.Pause() && isDone)
        {
            LoadMainMenu();
        }
        // Achievement navigation is updated only under controller input.
        if(!InputManager.instance.IsControllingWithMouse)
            _panelAchievements.UpdateSelf();
    }
    //---------------------------------

    //---------------------------------
    void OnDestroy()
    {
        // Without this unsubscribe, the input manager would keep invoking a handler on a destroyed
        // object.
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInInitialEquipment;
        // The hangar lives under the MasterController, so destroying this menu does not take it
        // along.
        if(hangarAnimator)
            Destroy(hangarAnimator.gameObject);
    }
    //---------------------------------

    //---------------------------------
    public void OnAchievementButtonClicked()
    {
        _panelAchievements.OnAchievementButtonClicked();
        // Hides the New Game Plus button while achievements are open;
        // OnCloseAchievementButtonClicked shows it again.
        newGamePlusButtonGO.SetActive(false);
    }
    //---------------------------------
    //---------------------------------

    //--------------------------------
    public void OnNewGamePlusButtonClicked()
    {
        _panelNewGamePlus.OnNewGamePlusButtonClicked();
    }
    //---------------------------------

    //---------------------------------
    public void OnCloseAchievementButtonClicked()
    {
        _panelAchievements.OnCloseAchievementButtonClicked();
        newGamePlusButtonGO.SetActive(true);
        if (!InputManager.instance.IsControllingWithMouse)
        {
            // Resets both focus targets to firstMenuButton so controller navigation restarts from
            // it.
            firstMechaButton = firstMenuButton;
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
    }
    //---------------------------------
    public void OnCloseNewGamePlusButtonClicked()
    {
        _panelNewGamePlus.OnCloseNGPButtonClicked();
        if (!InputManager.instance.IsControllingWithMouse)
        {
            firstMechaButton = firstMenuButton;
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
    }
    //---------------------------------
    //---------------------------------
    public void SetScrollbar(Scrollbar scrollbar, int target, int qty)
    {
        // Maps a button index to a vertical scrollbar value where 1 is the top. For example, with
        // qty 5, target 0 gives 1, target 2 gives 1 - 2/4 = 0.5, and target 4 gives 0. qty must be
        // at least 2, because with 1 the divisor is 0.
        scrollbar.value = 1f - (float)target / (float)(qty - 1);
    }

    public void RefreshAchievementsUI()
    {
        _panelAchievements.RefreshAchievementsUI();
    }
    //---------------------------------
    //---------------------------------
    public void LoadMainMenu()
    {
        // The main menu is created first. The cameras and overlay live outside this object and are
        // removed by hand, while the hangar goes through OnDestroy.
        MasterUI.Instance.InstantiateMainMenu();

        if (mechasCameras)
            Destroy(mechasCameras.gameObject);
        if (cameraOverlayMechGarage)
            Destroy(cameraOverlayMechGarage.gameObject);

        Destroy(gameObject);
    }
    //---------------------------------
    //---------------------------------
    public void OnButtonCloseModuleScroll()
    {
        ClearScrollRect();
    }
    //---------------------------------
    //---------------------------------
    private void ClearScrollRect()
    {
        // Destroys every tracked button, then empties the list so stale references are not kept.
        for (int i = 0; i < currentButtons.Count; ++i)
        {
            Destroy(currentButtons[i]);
        }

        currentButtons.Clear();
    }
    //---------------------------------

    #endregion

    #region Customization
    public MechaEntity currentCustomizedMecha => _currentEquipment.GetMecha(currentMechCustomizingIndex);

    //---------------------------------
    public void ShowMenu(int _index, EquipmentMenuMechaSelectionButton _previousButton)
    {
        // Records the slot and its summary button, and re-snapshots the original from the current
        // equipment, so a later cancel returns to the state at entry.
        currentMechCustomizingIndex = _index;
        previousButton = _previousButton;
        _originalEquipment = _currentEquipment.Clone();
    }
    //---------------------------------
    //---------------------------------
    public void SetUnitName(bool hasToShow, int unitOrder)
    {
        subtitleButton.SetActive(hasToShow);
        if (hasToShow)
        {
            // For example, unitOrder 2 shows the localized word for "unit" followed by " 2".
            subtitleText.SetText(LocalizationManager.GetLocalizedValue("unit", subtitleText) + " " + unitOrder);
        }
    }
    //---------------------------------
    //---------------------------------
    public void SelectMechaToCustomize()
    {
        // Called on entry to a slot, and again by SelectPack and SelectMech to rebuild the garage
        // model after an equip. It always ends on the pilot tab, which is why those callers reopen
        // their own tab afterwards.
        _panelMecha.RefreshHighlightedMechaColor(currentCustomizedMecha);
        posMechaToRotate = 0;

        HaveToShowDeployButton(false);
        modulesSelectionParent.SetActive(true);
        _panelSummary.SetVisible(false);

        // Throws if myButtonClicked has not been set by the summary button beforehand.
        firstMechaButton = myButtonClicked.editButton.gameObject;

        _panelInfo.SetMechaToCustomize(currentCustomizedMecha);
        _panelPack.SetMechaToCustomize(currentCustomizedMecha);

        //Spin mecha logic
        if (cameraOverlayMechGarage == null)
        {
            // A destroyed overlay compares equal to null in Unity, so the overlay destroyed by
            // BackToMechaSelection is recreated here on the next entry.
            cameraOverlayMechGarage = Instantiate(RepresentationPool.instance.prefab_CameraOverlayParentMechGarage,
                                                   TemporalSingleton<MasterController>.Instance.transform).GetComponent<MechaGarageVisualization>();
        }

        // Stops the overlay's rotation before destroying the old model. After this block
        // mechaModel is null, so the next block always instantiates a fresh model.
        if (mechaModel != null)
        {
            cameraOverlayMechGarage.startRotating = false ;
            Destroy(mechaModel.gameObject);
            mechaModel = null;
        }

        if (mechaModel == null)
        {
            mechaModel = Instantiate(RepresentationPool.instance.GetMechaRepresentation(currentCustomizedMecha.iD));

            // Restores the orientation saved from the previous model; it is the identity rotation
            // until something has been saved.
            mechaModel.transform.rotation = currentRotation;

            mechaModel.GetComponent<MechaColorModelInstantiator>().Init(currentCustomizedMecha, false);
            cameraOverlayMechGarage.Init(mechaModel, currentCustomizedMecha);
        }

        // The far-away camera rig is removed while in the garage; BackToMechaSelection rebuilds it
        // from the updated equipment.
        if (mechasCameras != null)
            Destroy(mechasCameras.gameObject);


        UpdateUIWithInputInInitialEquipment();

        OpenPilotsPanel();

        //Set Pilot Stuff
        Modules.PilotEntity highlightedPilot = Modules.PilotEntity.NewInstance(currentCustomizedMecha.EquippedPilot.ID);
        ShowPilotInfo(highlightedPilot);

        _panelInfo.SetStatsTexts(currentCustomizedMecha);
    }
    //---------------------------------
    //---------------------------------
    public void BackToMechaSelection()
    {
        // Hides both confirmation panels, restores the summary view and deploy buttons, then
        // rebuilds the cameras and summary from _currentEquipment. Cancel and confirm must
        // therefore set the equipment before calling this.
        confirmCancelChangesPanel.SetActive(false);
        confirmBackPanel.SetActive(false);

        SetUnitName(false, 0);
        modulesSelectionParent.SetActive(false);
        _panelSummary.SetVisible(true);
        HaveToShowDeployButton(true);

        InitMechasCameras();
        _panelSummary.Refresh();

        // With a controller, focus returns to the edit button of the mecha that was being
        // customized.
        firstMenuButton = firstMechaButton;

        UpdateUIWithInputInInitialEquipment();

        // Requires the overlay created by SelectMechaToCustomize. The field then holds a destroyed
        // object, which Unity treats as null.
        Destroy(cameraOverlayMechGarage.gameObject);

        hasMadeChanges = false;

        _panelTabs.BackToMechaSelection();

    }
    //---------------------------------
    //---------------------------------
    public void ShowOrHideCancelChangesPanel(bool haveToShow)
    {
        // With nothing changed, a back request leaves at once and closes the hangar, with no
        // prompt. Otherwise the panels follow haveToShow, and a controller focuses the cancel
        // button. For example, haveToShow true with hasMadeChanges false calls
        // BackToMechaSelection and sets both panels to !true, which is inactive.
        if (haveToShow && !hasMadeChanges)
        {
            BackToMechaSelection();
            confirmCancelChangesPanel.SetActive(!haveToShow);
            confirmBackPanel.SetActive(!haveToShow);
            CloseHangar();
        }
        else
        {
            confirmCancelChangesPanel.SetActive(haveToShow);
            confirmBackPanel.SetActive(haveToShow);

            //Set new that is Selected GameObject
            if (haveToShow && !InputManager.instance.IsControllingWithMouse)
            {
                MasterUI.Instance.SetNewUISelectedGO(cancelButtonInConfirmPanel);
            }
        }
    }
    //---------------------------------
    //---------------------------------
    public void BackToMechaSelectionWithCancelButton()
    {
        // Discards every edit made since ShowMenu or the last confirm by replacing the working
        // copy with a fresh clone of the snapshot.
        this._currentEquipment = _originalEquipment.Clone();
        BackToMechaSelection();
    }
    //---------------------------------
    //---------------------------------
    public void BackToMechaSelectionWithConfirmButton()
    {
        // Writes a clone of the edited mecha into the slot the summary button holds, so later
        // edits to the working mecha do not reach it.
        _currentEquipment.SetMecha(currentCustomizedMecha.Clone(null), previousButton.posPlaced);
        // After this the two fields reference the same object, not copies. The next ShowMenu
        // clones again, so a later cancel still has a separate snapshot.
        _originalEquipment = _currentEquipment;
        // The button receives its own clone, separate from the one stored in the equipment.
        previousButton.myMecha = currentCustomizedMecha.Clone(null);
        BackToMechaSelection();
    }
    //---------------------------------
    //---------------------------------
    public void OnButtonStart()
    {
        // Builds the run from the current equipment and stores it on the MasterController before
        // instantiating the RunManagerBehaviour that drives it.
        InputManager.instance.IsMouseOnUI = false;

        RunManagerEntity runManagerInstance = new RunManagerEntity(_currentEquipment);
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity = runManagerInstance;

        Instantiate(RepresentationPool.instance.prefab_RunManagerBehaviour,
                TemporalSingleton<MasterController>.Instance.transform)
            .GetComponent<RunManagerBehaviour>().Init(runManagerInstance, false, null);


        MasterUI.Instance.currentPostProcessVolume.profile =
            RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.Default);
        if (mechasCameras != null)
            Destroy(mechasCameras.gameObject);

        // The saved list is emptied and then refilled by the summary through ref, so the next
        // visit's LoadOnInit starts from these mechas.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentMechasInRunCustomized.Clear();

        _panelSummary.FetchMechas(
            ref TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentMechasInRunCustomized);

        SoundManager.Instance.PlaySound("UI_Deploy_sound", false);
        Destroy(MasterUI.Instance.menuCameraObject);


        // The menu destroys itself. The hangar is removed by OnDestroy, while the menu camera is
        // destroyed just above.
        Destroy(gameObject);
    }
    //---------------------------------

    // PILOT --------------------------------

    //---------------------------------
    public void OpenPilotsPanel()
    {
        // Tab indices follow the calls in this class: 0 is pilot, 1 is mecha and 2 is pack.
        // Exactly one of the three panels is left active.
        ChangeTabsSizes(0);

        _panelPilot.gameObject.SetActive(true);

        _panelPilot.RefreshPilotsUI(currentCustomizedMecha, ref isCurrentPilotCheckingAlreadyEquipped);

        _panelMecha.gameObject.SetActive(false);
        _panelPack.gameObject.SetActive(false);


        _panelInfo.OpenPilotsPanel(currentCustomizedMecha);

        //Highlighted Pilot
        {
            // Highlights a fresh instance of the pilot the mecha already has equipped.
            Modules.PilotEntity highlightedPilot = Modules.PilotEntity.NewInstance(currentCustomizedMecha.EquippedPilot.ID);
            ShowPilotInfo(highlightedPilot);

        }
    }
    //---------------------------------

    //---------------------------------
    public void OpenMechaPanel()
    {
        _panelMecha.RefreshMechsUI(currentCustomizedMecha);

        ChangeTabsSizes(1);

        _panelPilot.gameObject.SetActive(false);
        _panelMecha.gameObject.SetActive(true);
        _panelPack.gameObject.SetActive(false);


        _panelInfo.OpenMechaPanel(currentCustomizedMecha);

        // May replace mechaCustomModel through ref before ShowMechInfo builds the preview again.
        _panelMecha.OpenMechaPanel(currentCustomizedMecha,ref mechaCustomModel);

        // true keeps the mecha's own colour for the preview instead of the panel's selected
        // colour.
        ShowMechInfo(currentCustomizedMecha, true);
    }
    //---------------------------------

    //---------------------------------
    public void OpenPackPanel()
    {
        _panelPack.RefreshPacksUI(currentCustomizedMecha);

        ChangeTabsSizes(2);

        _panelPilot.gameObject.SetActive(false);
        _panelMecha.gameObject.SetActive(false);
        _panelPack.gameObject.SetActive(true);

        //Highlighted Pack
        {
            // Highlights a fresh instance of the pack the mecha already carries.
            Modules.PackEntity highlightedPack = Modules.PackEntity.NewInstance(currentCustomizedMecha.MyPackEntity.ID);
            ShowPackInfo(highlightedPack);
            
           
        }
    }
    //---------------------------------

    //---------------------------------
    public void ShowPilotInfo(Modules.PilotEntity highlightedPilot)
    {
        // A pilot is usable if it is unlocked and either not used by any mecha in the summary or
        // already this mecha's pilot. For example, a pilot on slot 1 is unavailable while editing
        // slot 0, but available while editing slot 1.
        bool _isPilotUnlocked = Backend.IgnitedSteelUnlocks.IsUnlocked(highlightedPilot.ID);
        bool _hasNotPilotEquippedInPreparationRoom = !_panelSummary.IsPilotInUse(highlightedPilot.ID) ||
                                                     highlightedPilot.ID == currentCustomizedMecha.EquippedPilot.ID;

        _panelPilot.ShowPilotInfo(highlightedPilot, _isPilotUnlocked, _hasNotPilotEquippedInPreparationRoom);
    }
    //---------------------------------

    //---------------------------------
    public void SelectPilot(Modules.PilotEntity pilot)
    {
        SoundManager.Instance.PlaySound("UI_EquipPilot_sound", false);
        // Only the working mecha in _currentEquipment changes; the original stays untouched until
        // confirm.
        currentCustomizedMecha.SetPilot(pilot.ID);
        _panelInfo.SelectPilot(currentCustomizedMecha);
        hasMadeChanges = true;

        // The equip button is disabled because the highlighted pilot is now the equipped one.
        _panelPilot.equipPilotButton.interactable = false;
        _panelInfo.SetStatsTexts(currentCustomizedMecha);

        _panelPilot.RefreshPilotsUI(currentCustomizedMecha, ref isCurrentPilotCheckingAlreadyEquipped);
    }
    //---------------------------------

    // PACK --------------------------------

    //---------------------------------
    public void ShowPackInfo(Modules.PackEntity highlightedPack)
    {
        _panelPack.ShowPackInfo(highlightedPack);

        
    }
    //---------------------------------

    //---------------------------------
    public void SelectPack(Modules.PackEntity pack)
    {
        SoundManager.Instance.PlaySound("UI_EquipPack_sound", false);
        // Saves the model's rotation first, because SelectMechaToCustomize destroys and rebuilds
        // the model.
        currentRotation = mechaModel.transform.rotation;
        currentCustomizedMecha.SetPack(pack);
        hasMadeChanges = true;

        SelectMechaToCustomize();
        // Switches back to the pack tab, because SelectMechaToCustomize left the pilot tab open.
        OpenPackPanel();

        _panelPack.selectButtonPack.interactable = false;
        _panelInfo.SetStatsTexts(currentCustomizedMecha);

        _panelPack.RefreshPacksUI(currentCustomizedMecha);
    }
    //---------------------------------

    // MECH --------------------------------

    //---------------------------------
    public void ShowMechInfo(MechaEntity highlightedMecha, bool _shouldMaintainOwnColor)
    {
        _panelMecha.ShowMechInfo(highlightedMecha);

        // Clears the old preview through the overlay before a new one is instantiated, so only one
        // preview exists at a time.
        if (mechaCustomModel != null)
        {
            cameraOverlayMechGarage.DestroyCustomMech();
        }

        // true syncs the panel's colour selection to the customized mecha. false instead writes
        // the panel's selected colour into the highlighted mecha itself.
        if (_shouldMaintainOwnColor)
        {
            _panelMecha.RefreshHighlightedMechaColor(currentCustomizedMecha);
        }
        else
        {
            highlightedMecha.currentMechaColorSelected = _panelMecha.GetCurrentSelectedColor();
        }
        mechaCustomModel = Instantiate(RepresentationPool.instance.GetMechaRepresentation(highlightedMecha.iD));
        cameraOverlayMechGarage.InitCustomMech(mechaCustomModel, highlightedMecha);
        mechaCustomModel.GetComponent<MechaColorModelInstantiator>().Init(highlightedMecha, false);

        // Requires mechaModel from SelectMechaToCustomize; the preview copies the main model's
        // current rotation.
        currentRotation = mechaModel.transform.rotation;
        mechaCustomModel.transform.rotation = currentRotation;


    }
    //---------------------------------

    //---------------------------------
    public void SelectMech(MechaEntity mecha)
    {
        SoundManager.Instance.PlaySound("UI_EquipMech_sound", false);
        currentRotation = mechaModel.transform.rotation;

        // Replaces the slot with a clone of the chosen mecha, built with the current mecha passed
        // in, so currentCustomizedMecha now returns the new object.
        _currentEquipment.SetMecha(mecha.Clone(currentCustomizedMecha), currentMechCustomizingIndex);

        hasMadeChanges = true;

        // Rebuilds the garage model for the new mecha, then returns to the mecha tab.
        SelectMechaToCustomize();
        OpenMechaPanel();

        _panelMecha.equipMechButton.interactable = false;
        _panelInfo.SetStatsTexts(currentCustomizedMecha);

        _panelMecha.RefreshMechsUI(currentCustomizedMecha);
        _panelMecha.RefreshHighlightedMechaColor(currentCustomizedMecha);

        
    }
    //---------------------------------

    #endregion

    #region Controller and Input Setup

    //---------------------------------
    void CheckControllerInputs()
    {
        // Does nothing under mouse input. Otherwise it picks one of three modes: customization,
        // open achievements, or the summary.
        if (InputManager.instance.IsControllingWithMouse)
        {
            return;
        }

        if (modulesSelectionParent.gameObject.activeSelf)
        {
            // With the lore panel closed, the lore button opens it only from the pilot tab and
            // clears the selection.
            if (!_panelPilot.lorePanel.gameObject.activeSelf)
            {
                //Start Lore from controller
                if (InputManager.instance.GetUiLorePanel() && _panelPilot.gameObject.activeSelf)
                {
                    ActivateDeactivateLorePanel(true);
                    if (!InputManager.instance.IsControllingWithMouse)
                    {
                        MasterUI.Instance.SetNewUISelectedGO(null);

                    }
                }

                // The weapon-switch inputs step through the customization tabs.
                if (InputManager.instance.NextWeapon())
                {
                    _panelTabs.NextTab();
                }
                else if (InputManager.instance.PreviousWeapon())
                {
                    _panelTabs.PreviousTab();
                }
                // Deploy confirms and leaves customization, while back runs the cancel flow, which
                // may show the confirmation panel. Both close the hangar and launch the same tween
                // sequences.
                if (InputManager.instance.GetUiDeployDown())
                {
                    BackToMechaSelectionWithConfirmButton();
                    CloseHangar();

                    VerticalLayoutTL.LaunchSequence(0);
                    StartRunButtonTL.LaunchSequence(2);
                }
                else if (InputManager.instance.GetUiBackPressed())
                {
                    ShowOrHideCancelChangesPanel(true);
                    CloseHangar();

                    VerticalLayoutTL.LaunchSequence(0);
                    StartRunButtonTL.LaunchSequence(2);
                }
            }
            else if (InputManager.instance.GetUiLorePanel() ||InputManager.instance.GetUiBackPressed())
            {
                ActivateDeactivateLorePanel(false);
                if (!InputManager.instance.IsControllingWithMouse)
                {
                    MasterUI.Instance.SetNewUISelectedGO(_panelPilot.GetFirstPilotImage());
                }
            }

            // Keeps the pack scrollbar following the highlighted pack button, using its
            // buttonPosition and the total pack button count.
            if (_panelPack.packsPanel.gameObject.activeSelf &&
                MasterUI.Instance.myEventSystem.currentSelectedGameObject != null &&
                MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<PackSelectionOnPackMenuButton>())
            {
                int highlightedBtnPos = MasterUI.Instance.myEventSystem.currentSelectedGameObject
                    .GetComponent<PackSelectionOnPackMenuButton>().buttonPosition;
                SetScrollbar(_panelPack.packsScrollbar, highlightedBtnPos, _panelPack.packsButtonsOnCustomization.Count);
            }
        }
        else if (_panelAchievements.achievementPanel.activeSelf)
        {
            // While achievements are open, back is the only input handled here.
            if (InputManager.instance.GetUiBackPressed())
            {
                OnCloseAchievementButtonClicked();
            }
        }
        else
        {
            //Hold Button For deploy
            if (InputManager.instance.GetUiDeployDown())
            {
                // Pressing restarts the timer and releasing empties the fill. The run itself
                // starts from GetUiDeploy below, not from this timer.
                holdButtonTimer = 0;
                itsHoldingButton = true;
            }
            else if (InputManager.instance.GetUiDeployUp())
            {
                holdButtonImage.fillAmount = 0;
                itsHoldingButton = false;
            }

            //Hold Button Logic
            if (itsHoldingButton)
            {
                holdButtonTimer += Time.deltaTime;
                holdButtonImage.fillAmount = holdButtonTimer;
            }

            //Entrar
            if (InputManager.instance.GetUiDeploy())
            {
                // OnButtonStart destroys this object, but Unity defers the destruction to the end
                // of the frame, so the rest of this method still runs.
                this.OnButtonStart();
            }
            //Volver
            else if (InputManager.instance.GetUiBackPressed())
            {
                LoadMainMenu();
            }
            //Garaje Controller
            else if (InputManager.instance.GetUiOpenGaragePressed())
            {
                OnAchievementButtonClicked();
                // Focuses the first achievement button, so that list needs at least one entry.
                MasterUI.Instance.SetNewUISelectedGO(_panelAchievements.achievementsButtons[0]);
            }
        }

        //MatenerResaltadoMechaButtonCustomization
        if (myButtonClicked != null)
        {
            // While the clicked mecha's edit or randomize button is selected, its mecha keeps
            // rotating and keeps its hover background.
            if (MasterUI.Instance.CheckIfGoIsSelected(myButtonClicked.editButton.gameObject) ||
                MasterUI.Instance.CheckIfGoIsSelected(myButtonClicked.randomizeButton.gameObject))
            {
                myButtonClicked.SetMechaToRotate();
                myButtonClicked.SetNewBackgroundOnHover();
            }
        }
    }
    //---------------------------------


    //------------------------
    private void CheckIfGameObjectHasChanged()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            // Reacts only to a new, non-null selection. A selection that matches none of the three
            // cases is not recorded, so it is checked again every frame.
            if (MasterUI.Instance.myEventSystem.currentSelectedGameObject != currentGameObjectSelected &&
                MasterUI.Instance.myEventSystem.currentSelectedGameObject != null)
            {
                if (_panelPilot.gameObject.activeSelf &&
                    MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<PilotSelectionOnPilotMenuButton>())
                {
                    MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<PilotSelectionOnPilotMenuButton>().ShowInControllerInfo();
                    currentGameObjectSelected = MasterUI.Instance.myEventSystem.currentSelectedGameObject;
                }else if (_panelPack.gameObject.activeSelf &&
                      MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<PackSelectionOnPackMenuButton>())
                {
                    MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<PackSelectionOnPackMenuButton>().ShowInControllerInfo();
                    currentGameObjectSelected = MasterUI.Instance.myEventSystem.currentSelectedGameObject;
                }else if (_panelMecha.gameObject.activeSelf &&
                      MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<MechSelectionOnMechMenuButton>())
                {
                    MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<MechSelectionOnMechMenuButton>().ShowInControllerInfo();
                    currentGameObjectSelected = MasterUI.Instance.myEventSystem.currentSelectedGameObject;
                }
            }
        }
    }
    //------------------------

    //-------------------------
    public void ActivateDeactivateLorePanel(bool hasToShow)
    {
        // Showing activates the panel and plays sequence 0. Hiding only plays sequence 1 and does
        // not deactivate the object here.
        if (hasToShow)
        {
            _panelPilot.lorePanel.gameObject.SetActive(true);
            _panelPilot.lorePanelTL.LaunchSequence(0);
        }
        else
        {
            _panelPilot.lorePanelTL.LaunchSequence(1);
        }

        // Confirm and cancel are disabled while lore is shown, so customization cannot be closed
        // underneath it.
        ConfirmCustomizationButton.interactable = !hasToShow;
        CancelCustomizationButton.interactable = !hasToShow;
    }
    //-------------------------

    #region UsefulMethods

    public void ChangeTabsSizes(int tabToChange)
    {
        _panelTabs.ChangeTabsSizes(tabToChange);
    }

    public void HaveToShowDeployButton(bool hasToShow)
    {
        // The deploy, summary, achievements and New Game Plus buttons are always shown or hidden
        // together.
        deployButton.SetActive(hasToShow);
        _panelSummary.SetVisible(hasToShow);
        _panelAchievements.achievementButton.SetActive(hasToShow);
        _panelNewGamePlus.newGamePlusButton.SetActive(hasToShow);
    }

    public void CloseHangar()
    {
        // Plays the animator state by name on the hangar created in LoadOnInit, so this must not
        // run before loading.
        hangarAnimator.Play("HangarDoorClosing");
    }

    public void OpenHangar()
    {
        hangarAnimator.Play("HangarDoorOpening");
    }

    private void ShowOrHideButtonsForControllers()
    {
        for (int i = 0; i < buttonsToChangeWithControllersInInitialEquipmentMenu.Count; i++)
        {
            buttonsToChangeWithControllersInInitialEquipmentMenu[i].gameObject.
                GetComponent<ButtonImageController>().ChangeImage();
        }
    }

    //------------------------
    private void UpdateUIWithInputInInitialEquipment()
    {
        // Also runs on every OnControllerChanged event. A controller gets focus on firstMenuButton
        // and loses the mouse-only confirm, cancel and select buttons; the mouse gets the reverse.
        ShowOrHideButtonsForControllers();
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
            // Records the forced selection so CheckIfGameObjectHasChanged does not treat it as a
            // new pick.
            currentGameObjectSelected = MasterUI.Instance.myEventSystem.currentSelectedGameObject;

            ConfirmCustomizationButton.gameObject.SetActive(false);
            CancelCustomizationButton.gameObject.SetActive(false);
            _panelMecha.selectButtonMecha.gameObject.SetActive(false);
            _panelPilot.selectButtonPilot.gameObject.SetActive(false);
            _panelPack.selectButtonPack.gameObject.SetActive(false);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
            currentGameObjectSelected = null;


            ConfirmCustomizationButton.gameObject.SetActive(true);
            CancelCustomizationButton.gameObject.SetActive(true);
            _panelMecha.selectButtonMecha.gameObject.SetActive(true);
            _panelPilot.selectButtonPilot.gameObject.SetActive(true);
            _panelPack.selectButtonPack.gameObject.SetActive(true);
        }
    }
    //------------------------

    //---------------------------------
    public void UpdateMechColor(RepresentationPool.CurrentMechaColor _newColor,
        ButtonChangeMechaColor _button)
    {
        _panelMecha.SetCurrentColorButton(_button);

        // The colour is written to the working mecha before the preview is rebuilt, so the preview
        // uses it.
        currentCustomizedMecha.currentMechaColorSelected = _newColor;
        SoundManager.Instance.PlaySound("UI_EquipMech_sound", false);
        hasMadeChanges = true;
        _panelMecha.RefreshMechsUI(currentCustomizedMecha);
        _panelMecha.OpenMechaPanel(currentCustomizedMecha, ref mechaCustomModel);
        // false makes the preview take the panel's selected colour.
        ShowMechInfo(currentCustomizedMecha, false);

        // Re-equips the same mecha so a clone with the new colour is written back into its slot
        // and the garage model is rebuilt.
        SelectMech(currentCustomizedMecha);
    }
    //---------------------------------

    //---------------------------------
    public void CustomizePilotName(string pilotId, string baseName, string currentName,System.Action callback)
    {
        _popupCustomizePilotName.gameObject.SetActive(true);
        // Success registers the custom name and Reset clears it; any other result leaves names
        // unchanged. In every case the popup is hidden and callback runs.
        _popupCustomizePilotName.RequestPilotName(pilotId, baseName, currentName, (result, customName) =>
        {
            if (result == PilotCustomizeNamePopup.Result.Success)
            {
                _currentEquipment.RegisterCustomPilotName(pilotId, customName);
            }
            else if (result == PilotCustomizeNamePopup.Result.Reset)
            {
                _currentEquipment.ClearCustomPilotName(pilotId);
            }
            _popupCustomizePilotName.gameObject.SetActive(false);

            callback();
        });
    }
    //---------------------------------

    //------------------------
    public void RandomizeMecha(int index, out MechaEntity newMecha)
    {
        // Random.Range with integers excludes the maximum, so this yields 0, 1 or 2 with equal
        // chance: light, advanced or basic.
        int random = Random.Range(0, 3);
        //Create Type of Mecha
        if (random == 0)
        {
            newMecha = new LightMechaEntity();
        }
        else if (random == 1)
        {
            newMecha = new AdvancedMechaEntity();
        }
        else
        {
            newMecha = new BasicMechaEntity();
        }
        //Unlocked Packs
        List <PackData> myPacks = Backend.IgnitedSteelUnlocks.GetUnlockedPacks();
        // The unlocked pack list must hold at least one pack. With an empty list, Range(0, 0)
        // returns 0 and indexing then throws.
        int ranPack = Random.Range(0, myPacks.Count);
        newMecha.SetPack(PackEntity.NewInstance(myPacks[ranPack].ID));

        //Unlocked Pilots
        {
            //Get Pilots
            List<PilotData> myPilots = Backend.IgnitedSteelUnlocks.GetUnlockedPilots();

            //Remove Pilot if already assigned;
            for (int i = myPilots.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveAt does not shift entries that are still unchecked,
                // leaving only pilots no summary mecha is using.
                if (_panelSummary.IsPilotInUse(myPilots[i].ID))
                {
                    myPilots.RemoveAt(i);
                }
            }

            // If every unlocked pilot is taken, SetPilot is skipped and the mecha keeps the pilot
            // it was constructed with.
            if (myPilots.Count > 0)
            {
                int ranPilot = Random.Range(0, myPilots.Count);
                newMecha.SetPilot(myPilots[ranPilot].ID);
            }
           
        }

        //Set Color
        {
            var _randomColors = System.Enum.GetNames(typeof(RepresentationPool.CurrentMechaColor)).Length;
            // Picks from 1 up to the name count minus one, so enum value 0 is never chosen. For
            // example, 5 names give a value from 1 to 4.
            var _randomColorInt = Random.Range(1, _randomColors); //Random.Range max exclusive.
            newMecha.currentMechaColorSelected = (RepresentationPool.CurrentMechaColor)_randomColorInt;
        }
        // Requires the camera rig to exist; InitMechasCameras below rebuilds it with the new
        // mecha.
        Destroy(mechasCameras.gameObject);

        _currentEquipment.SetMecha(newMecha, index);
        // Written to both snapshots, so a later cancel does not undo the randomization. Both slots
        // share the same instance.
        _originalEquipment.SetMecha(newMecha, index);
        InitMechasCameras();
    }
    //------------------------

    #endregion

    #endregion
}
