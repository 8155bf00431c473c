/*
 * Runs the main menu. It starts the menu music, reveals the continue and tutorial-replay buttons
 * from saved state, and keeps the four main buttons locked until the callback-based run-data check
 * reports back. Starting a new run, replaying the tutorial and continuing each open the next
 * screen and destroy the menu. firstMenuButton tracks which button gets focus under controller
 * input, and focus is refreshed whenever InputManager reports a controller change; that
 * subscription is removed in OnDestroy. Erasing the saved run goes through a confirmation panel
 * whose confirm button is rewired for each use.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Rewired;
using Tutorial;
using Backend;

public class MainMenuBehaviour : MonoBehaviour
{
    [SerializeField] private Button continueGameButton;
    [SerializeField] private Button replayTutorialButton;
    [SerializeField] private Button starNewRunButton;
    [SerializeField] public Button settingsButton;

    [SerializeField] private GameObject confirmNewGamePanel;
    [SerializeField] private Button confirmNewGameButton;
    [SerializeField] private GameObject cancelNewGameButton;

    [SerializeField] private List<Animator> animators;

    /// <summary>
    /// Button given focus under controller input. It becomes the continue button once a save is
    /// found, or the button that opened the confirmation panel.
    /// </summary>
    public GameObject firstMenuButton;

    /// <summary>
    /// Decides whether starting a new run asks for confirmation before erasing the save.
    /// </summary>
    bool hasSavedGame = false;

    public void Init()
    {
        SoundManager.Instance.PlayLoopedBackgroundMusic("msc_MainMenu");

        // A run held in memory or a pending reward screen already counts as a saved game, before
        // the file check has answered.
        if (MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity != null || MasterController.Instance.MyMasterControllerEntity.isOnUIRewardMenu)
        {
            continueGameButton.gameObject.SetActive(true);
            firstMenuButton = continueGameButton.gameObject;
            hasSavedGame = true;
        }

        if (MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedOnce)
        {
            replayTutorialButton.gameObject.SetActive(true);
        }

        for (int i = 0; i < animators.Count; i++)
        {
            animators[i].Play("InitAnim");
        }

        // Locked so nothing can start before OnSaveFileChecked runs.
        continueGameButton.interactable = false;
        replayTutorialButton.interactable = false;
        starNewRunButton.interactable = false;
        settingsButton.interactable = false;

        IgnitedSteelSaves.ExistsRunData(OnSaveFileChecked);

        UpdateUIWithInputInMainMenu();
        // Registered after the first focus update. OnDestroy removes it so the destroyed menu is
        // not called back.
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInMainMenu;

        IgnitedSteelRichPresence.MainMenu();
    }

    /// <summary>
    /// Unlocks the buttons whether or not a save exists. A found save also shows the continue
    /// button and makes it the focus and confirmation target.
    /// </summary>
    void OnSaveFileChecked(bool existsSaveFile)
    {
        continueGameButton.interactable = true;
        replayTutorialButton.interactable = true;
        starNewRunButton.interactable = true;
        settingsButton.interactable = true;

        if (existsSaveFile)
        {
            GameObject go = continueGameButton.gameObject;
            go.SetActive(true);
            firstMenuButton = go;
            hasSavedGame = true;
        }
    }

    void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInMainMenu;
    }

    public void OnTutorialReplayButton()
    {
        confirmNewGamePanel.SetActive(true);

        // Listeners are cleared first because the same confirm button serves both the tutorial
        // replay and the new-run confirmation. Without this, one click would run both actions.
        confirmNewGameButton.onClick.RemoveAllListeners();
        confirmNewGameButton.onClick.AddListener(() => { OnTutorialReplayConfirmButton(); });

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(cancelNewGameButton);
            // Stored so that backing out of the panel returns focus to the button that opened it.
            firstMenuButton = replayTutorialButton.gameObject;
        }
    }

    public void OnTutorialReplayConfirmButton()
    {
        MasterController.Instance.EraseSaveRun();
        SoundManager.Instance.StopBackgroundMusic();
        MasterUI.Instance.InstantiateDialog(DialogBehaviour.DialogType.InitialDialog);

        Destroy(gameObject);
    }

    public void OnContinueButton()
    {
        // If loading yields null, nothing happens and the menu stays open.
        IgnitedSteelSaves.LoadRunData(run =>
        {
            if (run != null)
            {
                TryInstantiateTutorialManagerOnContinue();

                if (MasterController.Instance.MyMasterControllerEntity.isOnUIRewardMenu) //Comprueba si estaba en la recompensa UI
                {
                    Instantiate(RepresentationPool.instance.prefab_UIRewardBehaviour, MasterUI.Instance.transform).GetComponent<UIRewardBehaviour>().Init();
                    Destroy(this.gameObject);
                    return;
                }

                // A run saved on a combat node while in the event or moving-ship state resumes
                // straight into that level. Any other state goes back to the run manager.
                if ((run.runManagerState == RunManagerStates.OnEvent || run.runManagerState == RunManagerStates.MovingShip) && run.currentNodeEntity != null && run.currentNodeEntity.myRunNodeType is RunNodeTypeCombat)
                {
                    Instantiate(RepresentationPool.instance.prefab_LevelInitializator, TemporalSingleton<MasterController>.Instance.transform).GetComponent<LevelInitializator>().Init(run.currentMechasInRun, run.currentNodeEntity, run.currentActMapGeneratorEntity.currentSettingsAct);
                }
                else
                {
                    Instantiate(RepresentationPool.instance.prefab_RunManagerBehaviour, TemporalSingleton<MasterController>.Instance.transform).GetComponent<RunManagerBehaviour>().Init(run, false, null);
                    MasterController.Instance.tutorialManager?.TryStartNewTutorialAct();
                }

                // The menu camera is removed only on the level and run-manager paths; the reward
                // path returns earlier.
                Destroy(MasterUI.Instance.menuCameraObject);
                Destroy(this.gameObject);
            }
        });
    }

    public void OnStartNewRunButton()
    {
        // With a save present, erasing waits for the confirmation panel; otherwise the save is
        // erased at once. The immediate path then does the same as
        // OnStartNewRunButtonConfirmErasedSave.
        if (hasSavedGame)
        {
            confirmNewGamePanel.SetActive(true);

            confirmNewGameButton.onClick.RemoveAllListeners();
            confirmNewGameButton.onClick.AddListener(OnStartNewRunButtonConfirmErasedSave);

            if (!InputManager.instance.IsControllingWithMouse)
            {
                MasterUI.Instance.SetNewUISelectedGO(cancelNewGameButton);
                firstMenuButton = starNewRunButton.gameObject;
            }
        }
        else
        {
            MasterController.Instance.EraseSaveRun();
            // A first-time player goes to the opening dialog instead of the equipment menu. The
            // flag is set afterwards, so later runs skip the dialog.
            if (!MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedOnce)
            {
                SoundManager.Instance.StopBackgroundMusic();
                MasterUI.Instance.InstantiateDialog(DialogBehaviour.DialogType.InitialDialog);
            }
            else
            {
                TryInstantiateTutorialManagerOnNormalRun();
                MasterUI.Instance.InstantiateEquipmentMenu();
            }
            MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedOnce = true;
            Destroy(this.gameObject);
        }
    }

    public void OnStartNewRunButtonConfirmErasedSave()
    {
        MasterController.Instance.EraseSaveRun();
        if (!MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedOnce)
        {
            SoundManager.Instance.StopBackgroundMusic();
            MasterUI.Instance.InstantiateDialog(DialogBehaviour.DialogType.InitialDialog);
        }
        else
        {
            TryInstantiateTutorialManagerOnNormalRun();
            MasterUI.Instance.InstantiateEquipmentMenu();
        }
        MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedOnce = true;
        Destroy(this.gameObject);
    }


    /// <summary>
    /// Closing the panel refocuses firstMenuButton, which the opening handler set to the button
    /// that opened the panel.
    /// </summary>
    public void OnBackButtonConfirmErasedSave()
    {
        confirmNewGamePanel.SetActive(false);
        UpdateUIWithInputInMainMenu();
    }

    public void OnOptionsButton()
    {
        Instantiate(RepresentationPool.instance.prefab_OptionsMenu, transform).GetComponent<GameOptionsBehaviour>().Init(gameObject, null, true);
    }
    public void OnCreditsButton()
    {
        MasterUI.Instance.InstantiateCredits(true);
        Destroy(this.gameObject);
    }
    public void OnExitGameButton()
    {
        Application.Quit();
    }

    public void UpdateUIWithInputInMainMenu()
    {
        // Under mouse control the UI selection is cleared; otherwise firstMenuButton is selected.
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }

    /// <summary>
    /// A tutorial manager is created only when a tutorial entity exists. A new run always starts it
    /// with false, while continuing passes the saved isTutorialRun flag.
    /// </summary>
    void TryInstantiateTutorialManagerOnNormalRun()
    {
        if (MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity != null)
        {
            MasterController.Instance.tutorialManager = Instantiate(RepresentationPool.instance.prefab_TutorialManager, TemporalSingleton<MasterController>.Instance.transform).GetComponent<TutorialManager>();
            MasterController.Instance.tutorialManager.Init(MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity, false);
        }
    }

    void TryInstantiateTutorialManagerOnContinue()
    {
        if (MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity != null)
        {
            MasterController.Instance.tutorialManager = Instantiate(RepresentationPool.instance.prefab_TutorialManager, TemporalSingleton<MasterController>.Instance.transform).GetComponent<TutorialManager>();
            MasterController.Instance.tutorialManager.Init(MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity, MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity.isTutorialRun);
        }
    }
}
