/*
 * Runs the garage screen where the player cycles through the mechas of the current run, inspects
 * their stats and pilot, and swaps weapon, ability and core modules between the shared inventory
 * and the mechas. Init builds one portrait per mecha, shows the first mecha and opens the hangar.
 * From then on, Update reads controller input each frame to change mecha, track focus and leave
 * the garage. Opening a module list fills fixed slot objects, with each mecha's equipped module
 * first and the inventory after, and shows the current module beside any candidate. Equipping
 * clears perk effects, moves modules between the inventory lists or between mechas, then reapplies
 * perks and redraws. Leaving destroys the overlay and this object and hands control back to the
 * run manager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Characters;
using Cysharp.Text;
using Entities.LevelUpPerks.Visitors;
using DG.Tweening;
using Modules;
using BraraVio.Unity.Runtime.Utils;
using TMPro;
using UI.HUD_Elements.PilotJoinRequest;
using UnityEngine;
using UnityEngine.UI;

public class GarageMenuBehaviour : MonoBehaviour
{
    /// <summary>
    /// Animator trigger hashes are computed once and reused by OpenHangar and CloseHangar, so no
    /// string hashing happens per call.
    /// </summary>
    private static readonly int anim_OpenDoor = Animator.StringToHash("OpenDoor");
    private static readonly int anim_CloseDoor = Animator.StringToHash("CloseDoor");

    #region Variables
    
    [Header("Pilot Swapping")]
    [SerializeField] private MechaPilotSwapPopupBehaviour _mechaSwapPilotPopup;
    /// <summary>
    /// The listener is wired in Init rather than in the inspector, so OnButtonSwapPilots is the
    /// only handler after Init runs.
    /// </summary>
    [SerializeField] private Button _btnSwapPilot;
    
    // Controller mode
    [Header("UI")]
    [SerializeField] private GameObject backButton;

    /// <summary>
    /// Equip button for mouse play; UpdateUIWithInputInGarageMenu hides it in controller mode, and
    /// it is made non-interactable again after every equip or list close.
    /// </summary>
    public Button equipButton;

    /// <summary>
    /// Object the event system should focus in controller mode. It points to a module slot while a
    /// list is open, and is reset to firstMenuButton when the list closes.
    /// </summary>
    public GameObject currentControllerMenuButtonWhenItChanges;
    
    /// <summary>
    /// Copy of the inspector value of currentControllerMenuButtonWhenItChanges, taken in Init, so
    /// closing a module list can restore focus to the main menu.
    /// </summary>
    private GameObject firstMenuButton;

    public Image modulesPanel;
    
    [Space] [SerializeField] private InfoAttackModuleButtonBehaviour mainWeaponButton;
    [SerializeField] private InfoAttackModuleButtonBehaviour specialWeaponButton;
    [SerializeField] private InfoCoreModuleButtonBehaviour coreModuleButton;
    
    [Space] [SerializeField] private TextMeshProUGUI mechaStat1Text;
    [SerializeField] private TextMeshProUGUI mechaStat2Text;
    [SerializeField] private TextMeshProUGUI mechaStat3Text;
    [SerializeField] private TextMeshProUGUI mechaStat4Text;
    [SerializeField] private TextMeshProUGUI mechaStat5Text;
    [SerializeField] private TextMeshProUGUI mechaStat6Text;
    [SerializeField] private TextMeshProUGUI mechaStat7Text;

    // Modules
    [Space] public GameObject inventoryPanel;
    /// <summary>
    /// Fixed pool of slot objects that OnModulesButtonClicked reuses instead of instantiating. Each
    /// needs a SelectModule component, and there must be at least as many slots as mechas in the
    /// run.
    /// </summary>
    [SerializeField] private List<GameObject> allmodulesPlaces = new();

    // Portraits
    [SerializeField] private GameObject prefabPortrait;
    [SerializeField] private GameObject portraitsContainer;
    /// <summary>
    /// Slots filled by OnModulesButtonClicked, in slot order. Its indices line up with
    /// allmodulesPlaces, so index i below the mecha count is mecha i's equipped module.
    /// </summary>
    private readonly List<GameObject> currentButtons = new();
    
    /// <summary>
    /// Portrait components created in the same order as currentMechasInRun, so currentMechaInt
    /// indexes both lists.
    /// </summary>
    private readonly List<GaragePortrait> _currentGaragePortraits = new();

    public PilotFilePanel pilotFilePanel;

    // Model mecha
    [HideInInspector] public GameObject mechaModel;
    /// <summary>
    /// Rotation given to every newly instantiated mecha model, so switching mechas keeps the same
    /// facing.
    /// </summary>
    [HideInInspector] public Quaternion currentRotation;
    [HideInInspector] public MechaGarageVisualization cameraOverlayMechGarage;

    // For comparing
    public ModuleEntity nextModuleToEquip;

    public GameObject comparingArrow;

    // Managers
    public RunManagerBehaviour currentRunManager;

    private bool isInsideInventory;
    [SerializeField] private Image pilotButtonImage;
    [SerializeField] private TextMeshProUGUI pilotNameText;
    [SerializeField] private RectTransform mainWeaponTitle;
    [SerializeField] private RectTransform supportEquipmentTitle;
    [SerializeField] private RectTransform coreTitle;
    [SerializeField] private TextMeshProUGUI pilotInfoText;

    [Space(25)]
    [SerializeField]
    private List<GameObject> buttonsToChangeWithControllersInGarageMenu = new List<GameObject>();
    
    #endregion

    #region Uimu
    
    /// <summary>
    /// Kind of list last opened: 0 weapons, 1 abilities, 2 cores. SelectMechaFromPortrait reopens
    /// this same kind.
    /// </summary>
    private int currentTypeModuleShown;

    #endregion

    #region Inventory vars

    private InventoryEntity myEntity;
    /// <summary>
    /// Portrait that was last highlighted, so ShowPortraitFeedback can lower it before raising the
    /// new one.
    /// </summary>
    private GaragePortrait lastGaragePortrait;
    public InventoryEntity MyEntity => myEntity;

    #endregion

    public MechaEntity currentMechaEntity;
    /// <summary>
    /// Index into currentMechasInRun of the mecha being customized. NextMecha and PreviousMecha
    /// keep it in range by wrapping.
    /// </summary>
    public int currentMechaInt = 0;
    public GameObject currentModuleInstatiatePosition;

    /// <summary>
    /// Read-only button showing the current mecha's equipped module of the listed kind. It is
    /// replaced on each ShowModuleInfoOnComparePanel call.
    /// </summary>
    private GameObject currentModuleGO;
    public GameObject comparingModuleInstatiatePosition;
    /// <summary>
    /// Read-only button for the candidate module. CompareModules and OnModulesButtonClicked destroy
    /// it before it is replaced or cleared.
    /// </summary>
    [HideInInspector] public GameObject comparingModuleGO;

    [SerializeField] public Animator hangarAnimator;

    /// <summary>
    /// Index into currentButtons that gets focus when a list opens. Because the first slots are the
    /// mechas' equipped modules in run order, a value of i focuses mecha i's module.
    /// </summary>
    public int portraitOrderToSelectModule;
    #region MonoBehaviour

    /// <summary>
    /// Entry point, to be called once after instantiation. The overlay must exist before
    /// SelectMechaToCustomize runs, because that call initialises the overlay with the model. The
    /// run must hold at least one mecha, since both the mecha list and the portrait list are read
    /// at index 0.
    /// </summary>
    public void Init(InventoryEntity _equipmentSelectionMenuEntity, RunManagerBehaviour _currentRunManager)
    {
        myEntity = _equipmentSelectionMenuEntity;
        currentRunManager = _currentRunManager;
        var overlay = Instantiate(RepresentationPool.instance.prefab_CameraOverlayParentMechGarage,
                TemporalSingleton<MasterController>.Instance.transform);
        cameraOverlayMechGarage = overlay.GetComponent<MechaGarageVisualization>();
        MasterUI.Instance.TryToInstantiateMenuCamera();

        InitializeMechasPortraitsToCustomize(currentRunManager.MyEntity.currentMechasInRun);

        currentMechaInt = 0;
        SelectMechaToCustomize(currentRunManager.MyEntity.currentMechasInRun[0]);
        // The inspector value is captured here, before any module list overwrites it, so
        // OnButtonCloseModuleScroll can restore it.
        firstMenuButton = currentControllerMenuButtonWhenItChanges;
        UpdateUIWithInputInGarageMenu();
        lastGaragePortrait = _currentGaragePortraits[0];

        // The event lives on the long-lived InputManager, so OnDestroy removes this handler to
        // avoid callbacks into a destroyed menu.
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInGarageMenu;
        
        if (TemporalSingleton<MasterController>.Instance.tutorialManager != null)
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager.ProgressInActiveTutorialObjective("selectGarage_ID");
            // Each objective is pushed to the front in turn. If each insert does go first, the
            // queue ends in the reverse of call order: main weapon select, new weapon select, main
            // weapon equip, then exit garage.
            if (TemporalSingleton<MasterController>.Instance.tutorialManager.MyEntity.isTutorialRun)
            {
                TemporalSingleton<MasterController>.Instance.tutorialManager.InsertObjectiveAtFirstPosition(Tutorial.TutorialObjectiveExitGarage.New());
                TemporalSingleton<MasterController>.Instance.tutorialManager.InsertObjectiveAtFirstPosition(
                    Tutorial.TutorialObjectiveGarageMainWeaponEquip.New());
                TemporalSingleton<MasterController>.Instance.tutorialManager.InsertObjectiveAtFirstPosition(Tutorial.TutorialObjectiveGarageNewWeaponSelect
                    .New());
                TemporalSingleton<MasterController>.Instance.tutorialManager.InsertObjectiveAtFirstPosition(Tutorial.TutorialObjectiveGarageMainWeaponSelect
                    .New());
            }

            // Runs whether or not this is the tutorial run, as long as a tutorial manager exists.
            TemporalSingleton<MasterController>.Instance.tutorialManager.InsertAndStartTutorialObjective(Tutorial.TutorialObjectiveGarageInfo.New());
        }
        
        // Moves the hangar out of this object's hierarchy while keeping its world position.
        // OnDestroy still destroys it explicitly.
        hangarAnimator.gameObject.transform.parent = TemporalSingleton<MasterController>.Instance.gameObject.transform;

        // Clearing first keeps one handler even if Init runs more than once on the same button.
        _btnSwapPilot.onClick.RemoveAllListeners();
        _btnSwapPilot.onClick.AddListener(OnButtonSwapPilots);

        OpenHangar();

        StartCoroutine(UpdateHorizontalLayout());
    }

    /// <summary>
    /// Waits until the end of the first frame so the title texts have their content and size, then
    /// forces the three title layouts to rebuild at once.
    /// </summary>
    private IEnumerator UpdateHorizontalLayout()
    {
        yield return new WaitForEndOfFrame();
        LayoutRebuilder.ForceRebuildLayoutImmediate(mainWeaponTitle);
        LayoutRebuilder.ForceRebuildLayoutImmediate(supportEquipmentTitle);
        LayoutRebuilder.ForceRebuildLayoutImmediate(coreTitle);
    }
    
    /// <summary>
    /// The order matters for each frame. Mecha switching comes first, so focus tracking and
    /// portrait highlighting reflect the new mecha in the same frame.
    /// </summary>
    private void Update()
    {
        #region Controller
        ChangeMecha();
        CheckIfGameObjectHasChanged();
        #endregion
        ShowPortraitFeedback();
        // Back and pause both leave the garage the same way: the close animation is triggered
        // before BackToRun destroys this object.
        if (InputManager.instance.GetUiBackPressed())
        {
            CloseHangar();
            BackToRun();
        }

        if (InputManager.instance.Pause())
        {
            CloseHangar();
            BackToRun();
        }
    }

    #endregion

    /// <summary>
    /// Unity defers Destroy until the end of the frame, so the run-manager and tutorial calls below
    /// still run on this instance. Without the node check, SetAimedPositionWithNode would receive a
    /// null node.
    /// </summary>
    public void BackToRun()
    {
        Destroy(cameraOverlayMechGarage.gameObject);
        Destroy(gameObject);
        currentRunManager.StartStateSelectingNode();
        if (currentRunManager.CurrentNodeBehaviour != null)
            currentRunManager.currentRunCamera.SetAimedPositionWithNode(currentRunManager.CurrentNodeBehaviour);

        TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("exitGarage_ID");
    }

    /// <summary>
    /// Unsubscribing here pairs with the subscription in Init. The reparented hangar is destroyed
    /// by hand, because it no longer sits under this object.
    /// </summary>
    private void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInGarageMenu;
        if (hangarAnimator != null)
        {
            Destroy(hangarAnimator.gameObject);
        }
    }

    #region Mecha Customization

    /// <summary>
    /// Left takes priority over right when both are reported in the same frame. The portrait
    /// highlight is refreshed right away, and Update refreshes it again afterwards.
    /// </summary>
    public void ChangeMecha()
    {
        
        if (InputManager.instance.RotateCameraLeft())
        {
            PreviousMecha();
            ShowPortraitFeedback();
        }
        else if (InputManager.instance.RotateCameraRight())
        {
            NextMecha();
            ShowPortraitFeedback();
        }
    }

    /// <summary>
    /// Wraps to the first mecha after the last one. With 3 mechas, index 2 goes to 0, otherwise the
    /// index goes up by one.
    /// </summary>
    public void NextMecha()
    {
        currentMechaInt = currentMechaInt < currentRunManager.MyEntity.currentMechasInRun.Count - 1
            ? currentMechaInt + 1
            : 0;

        SelectMechaToCustomize(currentRunManager.MyEntity.currentMechasInRun[currentMechaInt]);
    }

    /// <summary>
    /// Wraps to the last mecha before the first one. With 3 mechas, index 0 goes to 2.
    /// </summary>
    public void PreviousMecha()
    {
        currentMechaInt = currentMechaInt > 0
            ? currentMechaInt - 1
            : currentRunManager.MyEntity.currentMechasInRun.Count - 1;

        SelectMechaToCustomize(currentRunManager.MyEntity.currentMechasInRun[currentMechaInt]);
    }
    #endregion

    #region UI

    /// <summary>
    /// Works only in controller mode. When focus moves to a new object with SelectModule, that
    /// module's info is shown once. Focus on other objects is ignored and does not change the
    /// stored selection, so returning to the same module after leaving it for a non-module does not
    /// show its info again.
    /// </summary>
    private void CheckIfGameObjectHasChanged()
    {
        if (InputManager.instance.IsControllingWithMouse == false)
        {
            if (MasterUI.Instance.myEventSystem.currentSelectedGameObject != null && MasterUI.Instance.myEventSystem.currentSelectedGameObject != currentGameObjectSelected)
            {
                if (MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<SelectModule>())
                {
                    MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<SelectModule>().ShowInControllerInfo();
                    currentGameObjectSelected = MasterUI.Instance.myEventSystem.currentSelectedGameObject;
                }
            }
        }
    }
    
    private GameObject currentGameObjectSelected;

    /// <summary>
    /// The previous portrait is reset first, then every portrait is set from currentMechaInt. Only
    /// the portrait at that index gets y = 5 and its selection marker, and all the others get y =
    /// -20, keeping their x and z.
    /// </summary>
    public void ShowPortraitFeedback()
    {
        if (lastGaragePortrait !=null)
        {
            lastGaragePortrait.selectedFeedback.SetActive(false);
            lastGaragePortrait.transform.localPosition = new Vector3(lastGaragePortrait.transform.localPosition.x, -20, lastGaragePortrait.transform.localPosition.z);
        }
        
        for (int i = 0; i < _currentGaragePortraits.Count; i++)
        {
            var transf = _currentGaragePortraits[i].transform;
            var localPos = transf.localPosition;
            if (i == currentMechaInt)
            {
                _currentGaragePortraits[i].selectedFeedback.SetActive(true);
                localPos.y = 5;
                lastGaragePortrait = _currentGaragePortraits[i];
            }
            else
            {
                _currentGaragePortraits[i].selectedFeedback.SetActive(false);
                localPos.y = -20;
            }

            transf.localPosition = localPos;
        }
    }

    /// <summary>
    /// Reopens the module list of the kind last shown, for the mecha that is now current.
    /// </summary>
    public void SelectMechaFromPortrait() 
    {
        OnModulesButtonClicked(currentTypeModuleShown);
    }

    /// <summary>
    /// The old model is removed through the overlay only when one exists, which is never the case
    /// on the first call from Init. The new model comes from the pool by mecha id, is coloured,
    /// takes currentRotation, and is handed to the overlay with its entity.
    /// </summary>
    public void SelectMechaToCustomize(MechaEntity _selectedMecha)
    {
        if (mechaModel != null)
        {
            cameraOverlayMechGarage.DestroyMech();
        }

        currentMechaEntity = _selectedMecha;
        ShowMechaInfo(currentMechaEntity);

        mechaModel = Instantiate(RepresentationPool.instance.GetMechaRepresentation(currentMechaEntity.iD));
        mechaModel.GetComponent<MechaColorModelInstantiator>().Init(currentMechaEntity, false);
        mechaModel.transform.rotation = currentRotation;
        cameraOverlayMechGarage.Init(mechaModel, currentMechaEntity);
    }


    /// <summary>
    /// Redraws everything that depends on the mecha: the three equipped-module buttons, new-module
    /// badges, pilot panel and stats.
    /// </summary>
    private void ShowMechaInfo(MechaEntity mechaToShow)
    {
        mainWeaponButton.Init(mechaToShow.equippedWeaponEntity);
        specialWeaponButton.Init(mechaToShow.equippedAbilityEntity);
        coreModuleButton.Init(mechaToShow.equippedCoreModuleEntity);
        RefreshNewModulesFeedbackOnButtons();

        pilotFilePanel.UpdatePilotPanel(mechaToShow);
        
        RefreshMechaStats(mechaToShow);
    }

    /// <summary>
    /// All three badges are cleared, then each new hangar module turns on the badge for its kind.
    /// Several new modules of one kind just set the same badge again, and with no new modules all
    /// badges stay off.
    /// </summary>
    public void RefreshNewModulesFeedbackOnButtons()
    {
       
        mainWeaponButton.newModuleFeedback.SetActive(false);
        specialWeaponButton.newModuleFeedback.SetActive(false);
        coreModuleButton.newModuleFeedback.SetActive(false);
        for (int i = 0; i < currentRunManager.MyEntity.currentInventory.NewModulesInHangarCount; i++)
        {
            var newModule = currentRunManager.MyEntity.currentInventory.GetNewModuleInHangar(i);
            switch (newModule)
            {
                case AttackModuleEntity entity:
                    if (entity.attackType == AttackModuleType.Weapon)
                    {
                        mainWeaponButton.newModuleFeedback.SetActive(true);
                    }
                    else if (entity.attackType == AttackModuleType.Ability)
                    {
                        specialWeaponButton.newModuleFeedback.SetActive(true);
                    }

                    break;
                case CoreModuleEntity:
                    coreModuleButton.newModuleFeedback.SetActive(true);
                    break;
            }
        }
    }
    
    /// <summary>
    /// Each stat line is a sprite tag followed by the value. For example, with MaxHealth 120 the
    /// first line becomes "&lt;size=80%&gt;&lt;sprite=0&gt;&lt;/size&gt;120". Cooling rate is
    /// formatted with 0 decimals, and efficiency and power with two, such as 1.50.
    /// </summary>
    public void RefreshMechaStats(MechaEntity mechaToShow)
    {
        mechaStat1Text.text = TextSprite(0) + mechaToShow.MaxHealth;
        mechaStat1Text.gameObject.GetComponent<StatsTooltip>().Init("ST_MaxHealth_name", "ST_MaxHealth_description");
        mechaStat2Text.text = TextSprite(1) + mechaToShow.MaxActionPoints;
        mechaStat2Text.gameObject.GetComponent<StatsTooltip>().Init("ST_MaxAP_name", "ST_MaxAP_description");
        mechaStat3Text.text = TextSprite(2) + mechaToShow.MovementActionPointsCost;
        mechaStat3Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Weight_name", "ST_Weight_description");
        mechaStat4Text.text = TextSprite(3) + mechaToShow.MaxHeat;
        mechaStat4Text.gameObject.GetComponent<StatsTooltip>().Init("ST_MaxHeat_name", "ST_MaxHeat_description");
        mechaStat5Text.text = TextSprite(4) + MbsStringUtils.FormatNumber(mechaToShow.HeatLostPerTurn, 0);
        mechaStat5Text.gameObject.GetComponent<StatsTooltip>().Init("ST_CoolingRate_name", "ST_CoolingRate_description");
        mechaStat6Text.text = TextSprite(5) + mechaToShow.HeatEfficency.ToString("0.00");
        mechaStat6Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Efficiency_name", "ST_Efficiency_description");
        mechaStat7Text.text = TextSprite(6) + mechaToShow.HeatPower.ToString("0.00");
        mechaStat7Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Power_name", "ST_Power_description");

        pilotButtonImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(mechaToShow.EquippedPilot.ID);
        pilotNameText.SetText(mechaToShow.EquippedPilot.GetPilotName(ref pilotNameText));
        // A positive permanent bonus is put in front of the description key, so a bonus of 15
        // passes "15% " plus the key, with the extra flag set. A zero or negative bonus passes the
        // key alone.
        int permanentUpgradeBonus = mechaToShow.EquippedPilot.GetPermanentUpgradeCuantitativeEffect();
        if (permanentUpgradeBonus > 0)
        {
            pilotInfoText.SetText(
                LocalizationManager.GetLocalizedValue($"{permanentUpgradeBonus}% " +
                                                      mechaToShow.EquippedPilot.Data.description, pilotInfoText, true));
        }
        else
        {
            pilotInfoText.SetText(
                LocalizationManager.GetLocalizedValue(mechaToShow.EquippedPilot.Data.description, pilotInfoText));
        }
    }

    /// <summary>
    /// ZString formats without the usual boxing; the sprite index selects an entry of the text's
    /// sprite asset.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string TextSprite(int spriteIndex)
    {
        return ZString.Format("<size=80%><sprite={0}></size>", spriteIndex);
    }

    #region Portraits
    /// <summary>
    /// Each portrait gets its mecha, this menu and its run index, so the portrait at index i always
    /// matches currentMechasInRun[i]. It does not clear existing portraits, so calling it again
    /// appends more.
    /// </summary>
    public void InitializeMechasPortraitsToCustomize(List<MechaEntity> mechasInRun)
    {
        for (int i = 0; i < mechasInRun.Count; i++)
        {
            GaragePortrait newPortrait = Instantiate(prefabPortrait, portraitsContainer.transform).GetComponent<GaragePortrait>();
            newPortrait.Init(mechasInRun[i], this, i);
            newPortrait.RefreshImages();
            _currentGaragePortraits.Add(newPortrait);
        }
    }

    public void RefreshPortraitImages()
    {
        for (int i = 0; i < _currentGaragePortraits.Count; i++)
        {
            _currentGaragePortraits[i].RefreshImages();
        }
    }

    #endregion

    #endregion

    #region Modules/Compare

    /// <summary>
    /// The argument picks the kind and feeds the 3D preview, but the 2D button always shows the
    /// current mecha's equipped module of that kind. The button is disabled so it works only as a
    /// display.
    /// </summary>
    public void ShowModuleInfoOnComparePanel(ModuleEntity moduleEquippedToCompare)
    {
        cameraOverlayMechGarage.InstantiateEquippedModuleToVisualize(moduleEquippedToCompare);
        if (currentModuleGO != null)
        {
            Destroy(currentModuleGO);
        }

        if (moduleEquippedToCompare is AttackModuleEntity)
        {
            var attackModuleEntity = moduleEquippedToCompare as AttackModuleEntity;
            if (attackModuleEntity.attackType == AttackModuleType.Weapon)
            {
                currentModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton,
                    currentModuleInstatiatePosition.transform);

                currentModuleGO.GetComponent<AttackModuleButtonBehaviour>().Init(
                    currentMechaEntity.equippedWeaponEntity, false, false);
            }
            else if (attackModuleEntity.attackType == AttackModuleType.Ability)
            {
                currentModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton,
                    currentModuleInstatiatePosition.transform);

                currentModuleGO.GetComponent<AttackModuleButtonBehaviour>().Init(
                    currentMechaEntity.equippedAbilityEntity, false, false);
            }
        }
        else if (moduleEquippedToCompare is CoreModuleEntity)
        {
            currentModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton,
                currentModuleInstatiatePosition.transform);

            currentModuleGO.GetComponent<CoreModuleButtonBehaviour>()
                .Init(currentMechaEntity.equippedCoreModuleEntity, false, false);
        }

        currentModuleGO.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// The candidate is cast to the same type as the equipped module, so both arguments must be of
    /// the same kind or the cast throws. The new button is tinted by comparing the two modules and
    /// disabled so it only displays.
    /// </summary>
    public void CompareModules(ModuleEntity moduleEquipped, ModuleEntity moduleToCompare)
    {
        if (comparingModuleGO != null)
        {
            Destroy(comparingModuleGO);
        }

        if (moduleEquipped is AttackModuleEntity)
        {
            var attackModuleEQuipped = moduleEquipped as AttackModuleEntity;
            AttackModuleEntity attackModuleToCompare = (AttackModuleEntity)moduleToCompare;
            if (attackModuleEQuipped.attackType == AttackModuleType.Weapon)
            {
                comparingModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton,
                    comparingModuleInstatiatePosition.transform);
                comparingModuleGO.GetComponent<AttackModuleButtonBehaviour>()
                    .Init(attackModuleToCompare, false, false);
            }
            else if (attackModuleEQuipped.attackType == AttackModuleType.Ability)
            {
                comparingModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton,
                    comparingModuleInstatiatePosition.transform);
                comparingModuleGO.GetComponent<AttackModuleButtonBehaviour>()
                    .Init(attackModuleToCompare, false, false);
            }

            comparingModuleGO.GetComponent<AttackModuleButtonBehaviour>()
                .CompareIntsToSetColorsAndSymbols(attackModuleEQuipped, attackModuleToCompare);
        }
        else if (moduleEquipped is CoreModuleEntity)
        {
            var coreModuleEquipped = moduleEquipped as CoreModuleEntity;
            CoreModuleEntity coreModuleToCompare = (CoreModuleEntity)moduleToCompare;
            comparingModuleGO = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton,
                comparingModuleInstatiatePosition.transform);
            var comparingButtonData =
                comparingModuleGO.GetComponent<CoreModuleButtonBehaviour>();
            comparingButtonData
                .Init(coreModuleToCompare, false, false);
            comparingButtonData
                .CompareIntsToSetColorsAndSymbols(coreModuleEquipped, coreModuleToCompare);
        }

        comparingModuleGO.GetComponent<Button>().interactable = false;
    }
    
    /// <summary>
    /// Perk effects are removed before any module changes and reapplied after, so perks are worked
    /// out against the new equipment. A module found in the inventory list swaps with the equipped
    /// one, and the old one returns to the list. Otherwise the module is assumed to be equipped on
    /// another mecha, and the two mechas trade it.
    /// </summary>
    public void EquipNewModule(ModuleEntity _newModuleEntity)
    {
        new ClearPerksVisitor().ClearPerkEffects(currentMechaEntity);
        if (_newModuleEntity is AttackModuleEntity)
        {
            var attackModule = _newModuleEntity as AttackModuleEntity;
            if (attackModule.attackType == AttackModuleType.Weapon)
            {
                // The old module is added before the new one is assigned, and the new one is
                // removed after. Statistics count only these inventory equips, not trades between
                // mechas.
                if (MyEntity.availableWeapons.Contains(attackModule))
                {
                    MyEntity.availableWeapons.Add(currentMechaEntity.equippedWeaponEntity);
                    currentMechaEntity.equippedWeaponEntity = _newModuleEntity as AttackModuleEntity;
                    MyEntity.availableWeapons.Remove(currentMechaEntity.equippedWeaponEntity);
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeEquippedModule();
                    
                    // Modules of level 2 or higher also count toward the run's upgraded-equip
                    // statistic.
                    if (currentMechaEntity.equippedWeaponEntity.ModuleLevel >= 2)
                    {
                        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics
                            .AddOneEquippedUpgradedModules();
                    }
                }
                else
                {
                    // The first mecha with this exact module takes the current mecha's module in
                    // exchange. If the current mecha already has it, the trade puts the same
                    // module back, so nothing changes.
                    for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                    {
                        if (currentRunManager.MyEntity.currentMechasInRun[i].equippedWeaponEntity == attackModule)
                        {
                            var lastEquippedModule = currentMechaEntity.equippedWeaponEntity;

                            currentMechaEntity.equippedWeaponEntity =
                                currentRunManager.MyEntity.currentMechasInRun[i]
                                    .equippedWeaponEntity;

                            currentRunManager.MyEntity.currentMechasInRun[i]
                                .equippedWeaponEntity = lastEquippedModule;
                            break;
                        }
                    }
                }
            }
            else if (attackModule.attackType == AttackModuleType.Ability)
            {
                // Tutorial progress for this objective is set here, in the ability branch.
                TemporalSingleton<MasterController>.Instance.tutorialManager?.SetProgressInActiveTutorialObjective("garageMainWeaponEquip_ID");
                if (MyEntity.availableAbilities.Contains(attackModule))
                {
                    // Same swap order as for weapons: the old ability goes into the list first,
                    // then the new one is assigned and removed from the list.
                    MyEntity.availableAbilities.Add(currentMechaEntity.equippedAbilityEntity);
                    currentMechaEntity.equippedAbilityEntity = _newModuleEntity as AttackModuleEntity;
                    MyEntity.availableAbilities.Remove(currentMechaEntity.equippedAbilityEntity);
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeEquippedModule();
                    if (currentMechaEntity.equippedAbilityEntity.ModuleLevel >= 2)
                    {
                        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics
                            .AddOneEquippedUpgradedModules();
                    }
                }
                else
                {
                    // Finds the mecha that holds this ability and exchanges it with the current
                    // mecha's ability.
                    for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                    {
                        if (currentRunManager.MyEntity.currentMechasInRun[i].equippedAbilityEntity == attackModule)
                        {
                            var lastEquippedModule = currentMechaEntity.equippedAbilityEntity;

                            currentMechaEntity.equippedAbilityEntity =
                                currentRunManager.MyEntity.currentMechasInRun[i]
                                    .equippedAbilityEntity;

                            currentRunManager.MyEntity.currentMechasInRun[i]
                                .equippedAbilityEntity = lastEquippedModule;
                            break;
                        }
                    }
                }
            }
        }
        else if (_newModuleEntity is CoreModuleEntity)
        {
            // Cores follow the same two paths: swap with the inventory, or trade with the mecha
            // that has it.
            if (MyEntity.availableCores.Contains(_newModuleEntity as CoreModuleEntity))
            {
                MyEntity.availableCores.Add(currentMechaEntity.equippedCoreModuleEntity);
                currentMechaEntity.equippedCoreModuleEntity = _newModuleEntity as CoreModuleEntity;
                MyEntity.availableCores.Remove(currentMechaEntity.equippedCoreModuleEntity);
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeEquippedModule();
                if (currentMechaEntity.equippedCoreModuleEntity.ModuleLevel >= 2)
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics
                        .AddOneEquippedUpgradedModules();
                }
            }
            else
            {
                // Finds the mecha holding this core and exchanges it with the current mecha's
                // core.
                for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                {
                    if (currentRunManager.MyEntity.currentMechasInRun[i].equippedCoreModuleEntity ==
                        _newModuleEntity as CoreModuleEntity)
                    {
                        var lastEquippedModule = currentMechaEntity.equippedCoreModuleEntity;
                        currentMechaEntity.equippedCoreModuleEntity =
                            currentRunManager.MyEntity.currentMechasInRun[i]
                                .equippedCoreModuleEntity;

                        currentRunManager.MyEntity.currentMechasInRun[i].equippedCoreModuleEntity =
                            lastEquippedModule;
                        break;
                    }
                }
            }
        }
        
        // Perks go back on only after the swap, and then the info panel and the overlay's modules
        // are redrawn from the updated entity.
        new ApplyPerksVisitor().ApplyPerkEffects(currentMechaEntity);
        ShowMechaInfo(currentMechaEntity);
        cameraOverlayMechGarage.UpdateModules();
    }

    /// <summary>
    /// Does nothing until a candidate is picked. After equipping, the list of the same kind is
    /// reopened, 0, 1 or 2 by the module's type, so the slots show the new layout. The selection is
    /// then cleared and stats redrawn.
    /// </summary>
    public void OnEquipButtonClicked()
    {
        if (nextModuleToEquip != null)
        {
            for (int i = 0; i < currentButtons.Count; i++)
            {
                currentButtons[i].GetComponent<SelectModule>().ShowHideEquippedIcon(false);
            }

            SoundManager.Instance.PlaySound("UI_EquipModule_sound");
            EquipNewModule(nextModuleToEquip);

            cameraOverlayMechGarage.DestroyEquippedModule();
            cameraOverlayMechGarage.DestroyOtherModule();

            if (nextModuleToEquip is AttackModuleEntity)
            {
                var moduleType = nextModuleToEquip as AttackModuleEntity;
                if (moduleType.attackType == AttackModuleType.Weapon)
                {
                    OnModulesButtonClicked(0);
                }
                else if (moduleType.attackType == AttackModuleType.Ability)
                {
                    OnModulesButtonClicked(1);
                }
            }
            else if (nextModuleToEquip is CoreModuleEntity)
            {
                OnModulesButtonClicked(2);
            }

            nextModuleToEquip = null;
            equipButton.interactable = false;
            RefreshMechaStats(currentMechaEntity);
        }
    }

    /// <summary>
    /// Highlights only the slots whose module equals nextModuleToEquip under ==. When nothing is
    /// picked, no module matches, so every highlight goes off.
    /// </summary>
    public void ShowNextModuleToEquipSelected()
    {
        for (int i = 0; i < currentButtons.Count; i++)
        {
            if (currentButtons[i].GetComponent<SelectModule>().moduleEntity == nextModuleToEquip)
            {
                currentButtons[i].GetComponent<SelectModule>().selectedImage.SetActive(true);
            }
            else
            {
                currentButtons[i].GetComponent<SelectModule>().selectedImage.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Fills slots in two groups. First, one slot per mecha shows its equipped module of the chosen
    /// kind. Then inventory modules of that kind start at slot index equal to the mecha count and
    /// stop when slots run out. With 3 mechas and 8 slots, at most 5 inventory modules appear.
    /// </summary>
    public void OnModulesButtonClicked(int ModuleType)
    {
        currentTypeModuleShown = ModuleType;
        if (comparingModuleGO != null)
        {
            Destroy(comparingModuleGO);
        }

        // Closing first resets previews, the candidate and focus, so the list opens from a clean
        // state.
        OnButtonCloseModuleScroll();
        inventoryPanel.SetActive(true);

        for (int i = 0; i < allmodulesPlaces.Count; i++)
        {
            allmodulesPlaces[i].SetActive(false);
        }

        switch (ModuleType)
        {
            case 0:
            {
                for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                {
                    GameObject currentGO = allmodulesPlaces[i];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>()
                        .Init(currentRunManager.MyEntity.currentMechasInRun[i].equippedWeaponEntity, this);
                    currentGO.GetComponent<SelectModule>().ShowHideEquippedIcon(true);
                    currentButtons.Add(currentGO);
                }

                for (int i = 0; i < MyEntity.availableWeapons.Count; i++)
                {
                    // Stops before the slot index goes past the pool. Inventory modules beyond
                    // that are not shown.
                    if (i + currentRunManager.MyEntity.currentMechasInRun.Count >= allmodulesPlaces.Count)
                    {
                        break;
                    }

                    GameObject currentGO = allmodulesPlaces[i + currentRunManager.MyEntity.currentMechasInRun.Count];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>().Init(MyEntity.availableWeapons[i], this);

                    currentButtons.Add(currentGO);
                }

                ShowModuleInfoOnComparePanel(currentMechaEntity.equippedWeaponEntity);

                break;
            }
            case 1:
            {
                // Opening the ability list advances this tutorial objective.
                TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("garageMainWeaponSelect_ID");
                for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                {
                    GameObject currentGO = allmodulesPlaces[i];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>()
                        .Init(currentRunManager.MyEntity.currentMechasInRun[i].equippedAbilityEntity, this);
                    currentGO.GetComponent<SelectModule>().ShowHideEquippedIcon(true);
                    currentButtons.Add(currentGO);
                }

                for (int i = 0; i < MyEntity.availableAbilities.Count; i++)
                {
                    if (i + currentRunManager.MyEntity.currentMechasInRun.Count >= allmodulesPlaces.Count)
                    {
                        break;
                    }

                    GameObject currentGO = allmodulesPlaces[i + currentRunManager.MyEntity.currentMechasInRun.Count];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>().Init(MyEntity.availableAbilities[i], this);
                    currentButtons.Add(currentGO);
                }

                ShowModuleInfoOnComparePanel(currentMechaEntity.equippedAbilityEntity);
                break;
            }
            case 2:
            {
                for (int i = 0; i < currentRunManager.MyEntity.currentMechasInRun.Count; i++)
                {
                    GameObject currentGO = allmodulesPlaces[i];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>()
                        .Init(currentRunManager.MyEntity.currentMechasInRun[i].equippedCoreModuleEntity, this);
                    currentGO.GetComponent<SelectModule>().ShowHideEquippedIcon(true);
                    currentButtons.Add(currentGO);
                }

                for (int i = 0; i < MyEntity.availableCores.Count; i++)
                {
                    if (i + currentRunManager.MyEntity.currentMechasInRun.Count >= allmodulesPlaces.Count)
                    {
                        break;
                    }

                    GameObject currentGO = allmodulesPlaces[i + currentRunManager.MyEntity.currentMechasInRun.Count];
                    currentGO.SetActive(true);
                    currentGO.GetComponent<SelectModule>().Init(MyEntity.availableCores[i], this);
                    currentButtons.Add(currentGO);
                }

                ShowModuleInfoOnComparePanel(currentMechaEntity.equippedCoreModuleEntity);

                break;
            }
        }

        // portraitOrderToSelectModule must be a valid index into currentButtons. The focus target
        // and the event system selection are both set to that slot.
        if (currentButtons.Count > 0)
        {
            currentControllerMenuButtonWhenItChanges = currentButtons[portraitOrderToSelectModule];
            MasterUI.Instance.SetNewUISelectedGO(currentButtons[portraitOrderToSelectModule]);
        }

        isInsideInventory = true;
    }

    /// <summary>
    /// Resets everything a module list changes: panel, both 3D previews, portrait buttons, equip
    /// button, candidate and focus target. It then reapplies the input mode, which puts controller
    /// focus back on firstMenuButton.
    /// </summary>
    public void OnButtonCloseModuleScroll()
    {
        inventoryPanel.SetActive(false);
        cameraOverlayMechGarage.DestroyEquippedModule();
        cameraOverlayMechGarage.startModuleRotating = false;
        cameraOverlayMechGarage.DestroyOtherModule();

        for (int i = 0; i < _currentGaragePortraits.Count; i++)
        {
            _currentGaragePortraits[i].GetComponent<Button>().interactable = true;
        }

        equipButton.interactable = false;
        pilotFilePanel.gameObject.SetActive(true);
        nextModuleToEquip = null;
        isInsideInventory = false;
        currentControllerMenuButtonWhenItChanges = firstMenuButton;
        UpdateUIWithInputInGarageMenu();
    }

    #endregion
    
    #region Controllers


    /// <summary>
    /// Each listed button must carry ButtonImageController, which switches its image for the
    /// current input device.
    /// </summary>
    private void ShowOrHideButtonsForControllers()
    {
        for (int i = 0; i < buttonsToChangeWithControllersInGarageMenu.Count; i++)
        {
            buttonsToChangeWithControllersInGarageMenu[i].gameObject.GetComponent<ButtonImageController>()
                .ChangeImage();
        }
    }
    
    /// <summary>
    /// Runs from Init, from closing a list and on every controller change. In controller mode it
    /// focuses the stored button and hides the equip button. With a mouse it clears focus and shows
    /// the equip button.
    /// </summary>
    public void UpdateUIWithInputInGarageMenu()
    {
        ShowOrHideButtonsForControllers();
        
        if (InputManager.instance.IsControllingWithMouse == false)
        {
            MasterUI.Instance.SetNewUISelectedGO(currentControllerMenuButtonWhenItChanges);
            equipButton.gameObject.SetActive(false);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
            equipButton.gameObject.SetActive(true);
        }
    }
    
    #endregion
    
    /// <summary>
    /// The callback runs after a swap in the popup. It saves, then rebuilds the current mecha's
    /// model and info from the same entity, and refreshes all portraits so the new pilots appear.
    /// </summary>
    private void OnButtonSwapPilots()
    {
        _mechaSwapPilotPopup.Show(currentRunManager.MyEntity, currentMechaEntity, () =>
        {
            TemporalSingleton<MasterController>.Instance.SaveGame();
            SelectMechaToCustomize(currentMechaEntity);
            RefreshPortraitImages();
        });
    }

    public void OpenHangar()
    {
        hangarAnimator.SetTrigger(anim_OpenDoor);
    }

    /// <summary>
    /// Besides the close animation, it sets the post-process profile back to the Default biome's
    /// profile.
    /// </summary>
    public void CloseHangar()
    {
        hangarAnimator.SetTrigger(anim_CloseDoor);
        MasterUI.Instance.currentPostProcessVolume.profile = RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.Default);
    }
}
