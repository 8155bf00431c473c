/*
 * Swaps the run map for the garage menu. Entering opens the menu on the run inventory, applies the
 * garage post-processing and skybox, and destroys the run camera and UI. Leaving rebuilds them,
 * restores the current act's skybox and saves the game outside tutorial runs. The only transition
 * accepted is back to node selection.
 */
using UnityEngine;

/// <summary>
///     State in which the player has the garage menu opened.
/// </summary>
public class RunManagerStateOnGarage : RunSystems.RunManagerState
{
    private RunManagerBehaviour currentRunManagerBehaviour;





    public RunManagerStateOnGarage(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.Garage)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }

    public override void OnEnter()
    {
        GameObject.Instantiate(RepresentationPool.instance.prefab_GarageMenuBehaviour, MasterUI.Instance.transform)
            .GetComponent<GarageMenuBehaviour>()
            .Init(MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory, currentRunManagerBehaviour);

        MasterUI.Instance.currentPostProcessVolume.profile = RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.InitialEquipment);

        // The run camera and UI are destroyed here rather than hidden, so OnExit must recreate
        // them through InstantiateRunCameraAndUI.
        GameObject.Destroy(currentRunManagerBehaviour.currentRunCamera.gameObject);
        GameObject.Destroy(currentRunManagerBehaviour.currentRunUIManager.gameObject);

        RenderSettings.skybox = RepresentationPool.instance.skyboxGarageMech;
    }

    public override void Execute() { }

    public override void OnExit()
    {
        // The skybox is looked up by the current act index, so a garage visit leaves the act's sky
        // unchanged.
        int index = currentRunManagerBehaviour.MyEntity.GetCurrentSkyboxIndex();
        RenderSettings.skybox = RepresentationPool.instance.skyboxList[index];
        currentRunManagerBehaviour.InstantiateRunCameraAndUI(null);
        GameObject.Destroy(MasterUI.Instance.menuCameraObject);

        // Tutorial runs skip the save; a missing tutorial manager counts as a normal run.
        if (MasterController.Instance.tutorialManager == null || !MasterController.Instance.tutorialManager.MyEntity.isTutorialRun)
        {
            MasterController.Instance.SaveGame();
        }
    }


    public override RunSystems.RunManagerState TryChange(RunSystems.RunManagerState newState)
    {
        if (newState.myID == RunManagerStates.SelectingNode)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }

        return this;
    }
}
