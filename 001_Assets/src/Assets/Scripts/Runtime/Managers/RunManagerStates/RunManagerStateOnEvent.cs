/*
 * Focuses the run view on the selected node. Entering zooms the camera to the node's planet and
 * hides the map's path lines and the garage button, and the ship idles while the node's event
 * runs. Leaving restores the lines and the button and re-enables the UI buttons that the
 * moving-ship state disabled.
 */
using UnityEngine;

/// <summary>
///     State in which the camera aims the selected node and the events necesary to activate the node or create its representation work.
/// </summary>
public class RunManagerStateOnEvent : RunSystems.RunManagerState
{
    private RunManagerBehaviour currentRunManagerBehaviour;




    public RunManagerStateOnEvent(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.OnEvent)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }

    public override void OnEnter()
    {
        currentRunManagerBehaviour.currentRunCamera.ZoomToPlanet(currentRunManagerBehaviour.CurrentNodeBehaviour);

        for (int i = 0; i < currentRunManagerBehaviour.currentMapManager.linerenderers.Count; i++)
        {
            currentRunManagerBehaviour.currentMapManager.linerenderers[i].SetActive(false);
        }
        currentRunManagerBehaviour.currentRunUIManager.ShowHideGarageButton(false);
    }

    public override void Execute()
    {
        currentRunManagerBehaviour.ShipIdleAnimation();
    }


    public override void OnExit()
    {
        for (int i = 0; i < currentRunManagerBehaviour.currentMapManager.linerenderers.Count; i++)
        {
            currentRunManagerBehaviour.currentMapManager.linerenderers[i].SetActive(true);
        }
        currentRunManagerBehaviour.currentRunUIManager.ShowHideGarageButton(true);
        currentRunManagerBehaviour.currentRunUIManager.SetButtonsInteractable(true);
    }

    /// <summary>
    /// Only node selection or the act transition may follow; any other request returns this state,
    /// so its exit steps do not run.
    /// </summary>
    public override RunSystems.RunManagerState TryChange(RunSystems.RunManagerState newState)
    {
        if (newState.myID == RunManagerStates.SelectingNode || newState.myID == RunManagerStates.LoadingNextAct)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }

        return this;
    }
}
