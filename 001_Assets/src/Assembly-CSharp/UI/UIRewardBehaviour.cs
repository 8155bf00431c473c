/*
 * Runs the post-combat reward screen. Init reads the current combat node's module list, builds an
 * attack or core module button in a container for each reward, and shows a spinning 3D model of
 * the selected module over a garage grid. Clicking a button, or any of its stat buttons, goes
 * through OnSelectedButton, which swaps the model and enables confirm. Confirming adds the module
 * to the run inventory, or opens a substitution menu when it is full. Leaving passes null instead,
 * and both paths end in LoadRunManager, which destroys this menu and starts the run manager in
 * node selection.
 */
using System.Collections.Generic;
using ZaltaVio.Runtime.Utils.Extensions;
using Modules;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RewardUIElements;
using UnityEngine;
using UnityEngine.UI;

public class UIRewardBehaviour : MonoBehaviour
{
    [SerializeField] private RectTransform[] moduleContainers;
    [SerializeField] private GameObject confirmLeavePanel;
    [SerializeField] private GameObject confirmBackPanel; 
    /// <summary>
    /// Not serialized: SetLevelRewards sets it to the first reward's image button, and it stays
    /// null when there are no rewards.
    /// </summary>
    private Button firstMenuButton;
    [SerializeField] private Button confirmButton;
    [SerializeField] private Button leaveButton;
    [SerializeField] private Button cancelLeaveButton;
    [SerializeField] private GameObject garageGridModel;

    /// <summary>
    /// Set by OnSelectedButton; OnConfirmedButton does nothing while it is null.
    /// </summary>
    private ModuleEntity moduleSelectedToAddToInventory = null;
    public Transform moduleRewardTransform;
    private GameObject instantiatedModuleSelected;
    private GameObject instantiatedGarage;
    /// <summary>
    /// Carries the spinning model's rotation across model swaps, so a new selection keeps the
    /// current angle.
    /// </summary>
    private Quaternion currentRotation;

    public Sprite defaultModuleButtonSprite;
    /// <summary>
    /// Starts as a default Navigation struct; Init sets its mode to Automatic before
    /// SetLevelRewards copies it onto every reward button.
    /// </summary>
    private Navigation newNav;

    /// <summary>
    /// Button components of the created reward buttons, in creation order; used for sprite resets
    /// and navigation.
    /// </summary>
    List<Button> bountyButtons = new List<Button>();

    private Vector3 objectAnimPosition;

    public void Init()
    {
        SoundManager.Instance.StopBackgroundMusic();
        SoundManager.Instance.RemoveLowPassFilter();

        // In a tutorial run the leave button is hidden, so the player can only take a reward.
        if (TemporalSingleton<MasterController>.Instance.tutorialManager != null && TemporalSingleton<MasterController>.Instance.tutorialManager.MyEntity.isTutorialRun)
        {
            leaveButton.gameObject.SetActive(false);
        }

        // Set true here and cleared again in LoadRunManager.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.isOnUIRewardMenu = true;
        newNav.mode = Navigation.Mode.Automatic;
        SetLevelRewards();
        // Focus is applied once now and again on each controller change through this subscription,
        // which OnDestroy removes.
        UpdateUIWithInputInRewardMenu();

        InputManager.instance.OnControllerChanged += UpdateUIWithInputInRewardMenu;
        MasterUI.Instance.currentPostProcessVolume.profile =
            RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.Default);
        MasterUI.Instance.TryToInstantiateMenuCamera();
        // The save happens after the menu is built, while isOnUIRewardMenu is already true.
        TemporalSingleton<MasterController>.Instance.SaveGame();
    }

    private void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInRewardMenu;
    }

    private void SetLevelRewards()
    {
        // The cast assumes the current node is a combat node; the list is copied so this method
        // works on its own list.
        List<ModuleEntity> moduleRewards = new List<ModuleEntity>(((RunNodeTypeCombat)TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentNodeEntity.myRunNodeType).modulesList);

        // Containers past the reward count are hidden: with three containers and two rewards,
        // containers 0 and 1 show and 2 is hidden.
        for (int i = 0; i < moduleContainers.Length; i++)
        {
            bool instantiateContainer = i < moduleRewards.Count;

            moduleContainers[i].gameObject.SetActive(instantiateContainer);
        }

        for (int i = 0; i < moduleRewards.Count; i++)
        {
            AbstractModuleButtonBehaviour currentButton = null;
            var containerToPLaceCoreModule = moduleContainers[i];

            if (moduleRewards[i] is AttackModuleEntity)
            {
                AttackModuleButtonBehaviour currentAttackButton = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, containerToPLaceCoreModule).GetComponent<AttackModuleButtonBehaviour>();
                currentAttackButton.Init(moduleRewards[i] as AttackModuleEntity, true, true);
                currentButton = currentAttackButton;
            }
            else if (moduleRewards[i] is CoreModuleEntity)
            {
                CoreModuleButtonBehaviour currentCoreButton = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton, containerToPLaceCoreModule).GetComponent<CoreModuleButtonBehaviour>();
                currentCoreButton.Init(moduleRewards[i] as CoreModuleEntity, true, true);
                currentButton = currentCoreButton;
            }
            else
            {
                // Module types other than attack and core get no button, and their container stays
                // active but empty.
                continue;
            }

            var currentAspectRatio = currentButton.GetComponent<AspectRatioFitter>();

            // With three or more rewards each button sizes its width from its height; with one or
            // two, its height follows its width.
            if (moduleRewards.Count > 2)
            {
                currentAspectRatio.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
            }
            else
            {
                currentAspectRatio.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
            }

            currentButton.GetComponent<RectTransform>().StretchToParentSize(containerToPLaceCoreModule);


            // currentButton is declared inside the loop body, so each listener captures its own
            // button rather than the last one.
            currentButton.imageButton.onClick.AddListener(() =>
            {
                OnSelectedButton(currentButton.ModuleInButton);
                ChangeVisualFeedback(currentButton.GetComponent<Button>());
                ChangePositionToSpawnForAnimation(currentButton.gameObject);
            });

            // Stat buttons are made interactable and given the same three actions, so clicking a
            // stat selects the whole module.
            for (int j = 0; j < currentButton.statsWithHover.Count; j++)
            {
                currentButton.statsWithHover[j].interactable = true;
                currentButton.statsWithHover[j].onClick.AddListener(() =>
                {
                    OnSelectedButton(currentButton.ModuleInButton);
                    ChangeVisualFeedback(currentButton.GetComponent<Button>());
                    ChangePositionToSpawnForAnimation(currentButton.gameObject);
                });
            }
            bountyButtons.Add(currentButton.GetComponent<Button>());

            // The first reward gets focus and the first model and grid; these must exist before
            // the OnSelectedButton call below destroys and replaces them.
            if (i == 0)
            {
                currentButton.imageButton.Select();
                firstMenuButton = currentButton.imageButton;
                instantiatedModuleSelected = Instantiate(RepresentationPool.instance.GetModuleRepresentation(currentButton.ModuleInButton.ID),
                    moduleRewardTransform.transform);

                instantiatedGarage = Instantiate(garageGridModel,
                   instantiatedModuleSelected.transform.position,
                    instantiatedModuleSelected.transform.rotation
                    ,instantiatedModuleSelected.transform);
            }
        }

        if (moduleRewards.Count > 0)
        {
            // Preselecting the first reward enables confirm at once; its sprite is set by hand
            // because ChangeVisualFeedback is not called here.
            OnSelectedButton(moduleRewards[0]);
            firstMenuButton.image.sprite = firstMenuButton.spriteState.highlightedSprite;
        }

        // Navigation is applied only after all buttons exist.
        for (int i = 0; i < bountyButtons.Count; i++)
        {
            bountyButtons[i].navigation = newNav;
        }
    }

    public void ChangePositionToSpawnForAnimation(GameObject objectToAnim)
    {
        objectAnimPosition = objectToAnim.transform.position;
    }

    public void OnSelectedButton(ModuleEntity moduleButtonToSelect)
    {
        // Saves the old model's rotation, destroys the old model and grid, spawns the model for
        // the new ID and restores the rotation. The grid becomes a child at the same pose, so it
        // spins with the model.
        moduleSelectedToAddToInventory = moduleButtonToSelect;
        currentRotation = instantiatedModuleSelected.transform.rotation;
        Destroy(instantiatedModuleSelected.gameObject);
        Destroy(instantiatedGarage.gameObject);

        instantiatedModuleSelected = Instantiate(RepresentationPool.instance.GetModuleRepresentation(moduleSelectedToAddToInventory.ID),
            moduleRewardTransform.transform);


        instantiatedModuleSelected.transform.rotation = currentRotation;

        instantiatedGarage = Instantiate(garageGridModel,
                   instantiatedModuleSelected.transform.position,
                    instantiatedModuleSelected.transform.rotation
                    , instantiatedModuleSelected.transform);

        confirmButton.interactable = true;
    }

    public void ChangeVisualFeedback(Button buttonToShowFeedback)
    {
        // Every button is reset to the default sprite first, so only the given button ends up
        // highlighted.
        for (int i = 0; i < bountyButtons.Count; i++)
        {
            bountyButtons[i].image.sprite = defaultModuleButtonSprite;
        }

        buttonToShowFeedback.image.sprite = buttonToShowFeedback.spriteState.highlightedSprite;
    }
    
    public void OnConfirmedButton()
    {
        if (moduleSelectedToAddToInventory != null)
        {
            InputManager.instance.IsMouseOnUI = false;

            // If the inventory has room, the module is added and the menu closes at once.
            // Otherwise the substitution menu is spawned under MasterUI, and LoadRunManager runs
            // only when that menu's confirm button is clicked.
            if (!TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory
                .CheckIfFullInventory(moduleSelectedToAddToInventory))
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory
                    .AddEquipment(moduleSelectedToAddToInventory);
                LoadRunManager(moduleSelectedToAddToInventory);
            }
            else
            {
                var panelInitialize = Instantiate(RepresentationPool.instance.prefab_SubstitutionMenu, MasterUI.Instance.transform)
                    .GetComponent<ModuleSubstitutionBehaviourMenu>();

                panelInitialize.Init(moduleSelectedToAddToInventory, TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory);

                panelInitialize.confirmButton.onClick.AddListener(() =>
                {
                    LoadRunManager(moduleSelectedToAddToInventory);
                });
            }
        }
    }

    public void OnLeaveButton()
    {
        InputManager.instance.IsMouseOnUI = false;
        // Next-node music starts with no delay, and null means the run manager receives no new
        // module.
        StartCoroutine(SoundManager.Instance.PlayNextRunNodeMusic(0f));
        LoadRunManager(null);   
    }

    /// <summary>
    /// Changes the main bool, destroys the camera and the reward menu and instantiates and initializes the Run Manager
    /// </summary>
    private void LoadRunManager(ModuleEntity _moduleSelectedToAddToInventory)
    {
        // Unity defers Destroy to the end of the frame, so the rest of this method still runs
        // after this object is destroyed.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.isOnUIRewardMenu = false;

        Destroy(MasterUI.Instance.menuCameraObject);
        Destroy(gameObject);

        var runManagerInstantiated = Instantiate(RepresentationPool.instance.prefab_RunManagerBehaviour, TemporalSingleton<MasterController>.Instance.transform)
            .GetComponent<RunManagerBehaviour>();

        RunManagerEntity RunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        RunManagerEntity.runManagerState = RunManagerStates.SelectingNode;

        // The run manager is started in the SelectingNode state set above, with the chosen module
        // or null.
        runManagerInstantiated.Init(RunManagerEntity, true, _moduleSelectedToAddToInventory);

        // Challenge progress goes up by one on every exit from this menu, including leaving
        // without a reward.
        RunManagerEntity.Contracts.ProgressInActiveChallenge("upg_randomAttackRoot", 1);
    }

    /// <summary>
    /// Shows or hides the confirmation panel to leave
    /// </summary>
    /// <param name="haveToShow">if has to show Panel</param>
    public void ShowOrHideConfirmLeavePanel(bool haveToShow)
    {
        confirmLeavePanel.SetActive(haveToShow);

        // Controller and keyboard users get focus on the cancel button when the panel opens and on
        // the leave button when it closes. Mouse users get no forced focus.
        if (!InputManager.instance.IsControllingWithMouse)
        {
            if (haveToShow)
            {
                MasterUI.Instance.SetNewUISelectedGO(cancelLeaveButton.gameObject);
            }
            else
            {
                MasterUI.Instance.SetNewUISelectedGO(leaveButton.gameObject);
            }
        }
    }

    public void UpdateUIWithInputInRewardMenu()
    {
        // Without a mouse, focus goes to the first reward button, or nothing if none was created;
        // with a mouse, the selection is cleared.
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton != null ? firstMenuButton.gameObject : null);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }
    //Make the reward Module Rotate
    private void FixedUpdate()
    {
        if (instantiatedModuleSelected != null)
        {
            // Spins around Y at 25 degrees per second; in FixedUpdate Time.deltaTime is the fixed
            // step, so a 0.02 s step turns 0.5 degrees. The Z term is always zero.
            instantiatedModuleSelected.transform.Rotate(0,1f * 25f * Time.deltaTime, 0f * Time.deltaTime);
        }
    }
}
