/*
 * Shows a tutorial yes/no prompt whose buttons become interactable only after
 * timeBeforeInteractuable. PlayTutorial erases the saved run, builds a tutorial run and its
 * managers under the master controller, starts the level and removes the menu camera; NormalGame
 * opens the equipment menu instead. Both choices fade in first and then destroy the prompt. Init
 * must be called to start the delay and to subscribe to controller changes, which OnDestroy
 * unsubscribes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialQuestion : MonoBehaviour
{

    [SerializeField]
    private Button confirm;
    [SerializeField]
    private Button cancel;

    [SerializeField]
    private float timeBeforeInteractuable;

    public void Init()
    {
        // Nothing else here enables the buttons; with a delay of 0 the coroutine still resumes on
        // a later frame.
        StartCoroutine(WaitBeforeInteractuable());
        UpdateUIWithInputTutorialQuestion();
        // Each Init call adds another handler, while OnDestroy removes one.
        InputManager.instance.OnControllerChanged += UpdateUIWithInputTutorialQuestion;
    }

    private void OnDestroy()
    {
        if (InputManager.instance != null)
        {
            InputManager.instance.OnControllerChanged -= UpdateUIWithInputTutorialQuestion;
        }
    }

    private IEnumerator WaitBeforeInteractuable()
    {
        yield return new WaitForSeconds(timeBeforeInteractuable);
        confirm.interactable = true;
        cancel.interactable = true;
    }

    public void PlayTutorial()
    {
        MasterUI.Instance.FadeIn();
        MasterController masterController = TemporalSingleton<MasterController>.Instance;
        // Clears the saved run before the new tutorial run replaces it on the master controller
        // entity.
        masterController.EraseSaveRun();

        Tutorial.Tutorials.StartTutorialRun(out RunManagerEntity runManagerEntity, out Tutorial.TutorialManagerEntity tutorialManagerEntity);
        masterController.MyMasterControllerEntity.tutorialManagerEntity = tutorialManagerEntity;
        masterController.MyMasterControllerEntity.currentRunManagerEntity = runManagerEntity;

        // Both new managers are parented under the master controller, so they outlive this prompt,
        // which is destroyed at the end.
        masterController.tutorialManager = Instantiate(RepresentationPool.instance.prefab_TutorialManager, masterController.transform).GetComponent<Tutorial.TutorialManager>();
        masterController.tutorialManager.Init(masterController.MyMasterControllerEntity.tutorialManagerEntity, true);

        // Reads the run stored just above, so those assignments must happen first.
        RunManagerEntity currentRun = masterController.MyMasterControllerEntity.currentRunManagerEntity;
        Instantiate(RepresentationPool.instance.prefab_LevelInitializator, masterController.transform)
            .GetComponent<LevelInitializator>()
            .Init(currentRun.currentMechasInRun, currentRun.currentNodeEntity, currentRun.currentActMapGeneratorEntity.currentSettingsAct);

        Destroy(MasterUI.Instance.menuCameraObject);
        Destroy(gameObject);
    }

    public void NormalGame()
    {
        MasterUI.Instance.FadeIn();
        MasterUI.Instance.InstantiateEquipmentMenu();
        Destroy(gameObject);
    }

    public void UpdateUIWithInputTutorialQuestion()
    {
        // With non-mouse input, confirm is preselected so navigation starts there; with mouse
        // input, the selection is cleared.
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(confirm.gameObject);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }
}
