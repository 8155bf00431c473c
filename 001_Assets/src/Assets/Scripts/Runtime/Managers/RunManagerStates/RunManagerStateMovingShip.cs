using UnityEngine;

/// <summary>
///     State in which the ship is moving toward a selected Planet.
/// </summary>
public class RunManagerStateMovingShip : RunSystems.RunManagerState
{
    private RunManagerBehaviour currentRunManagerBehaviour;



    public RunManagerStateMovingShip(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.MovingShip)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }

    public override void OnEnter()
    {
        currentRunManagerBehaviour.currentRunCamera.SetAimedPositionWithNode(currentRunManagerBehaviour.CurrentNodeBehaviour);
        // RunManagerStateOnEvent.OnExit turns the buttons back on.
        currentRunManagerBehaviour.currentRunUIManager.SetButtonsInteractable(false);

        // We are telling the ship where it must go.
        currentRunManagerBehaviour.instantiated_spaceShip.MoveTowards(new Vector3(
            currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position.x + currentRunManagerBehaviour.instantiated_spaceShip.LeftOffset, // To move the ship toward the left of the node position.
            currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position.y,
            currentRunManagerBehaviour.CurrentNodeBehaviour.transform.position.z));
        currentRunManagerBehaviour.instantiated_spaceShip.RotateToCurrentDestination();
    }

    /// <summary>
    /// Polled every frame. On arrival it hands over through StartStateOnEvent.
    /// </summary>
    public override void Execute()
    {
        // If the ship has arrived, we change the state.
        if (currentRunManagerBehaviour.instantiated_spaceShip.HasArrivedDestination())
        {
            currentRunManagerBehaviour.StartStateOnEvent();
        }
    }

    public override void OnExit()
    {
        // Ship is no longer travelling, so its rotation is reset.
        currentRunManagerBehaviour.instantiated_spaceShip.RotateTowards(Quaternion.identity);
    }

    /// <summary>
    /// Accepts SelectingNode or OnEvent. OnExit runs first, so the rotation is reset before the
    /// next state enters.
    /// </summary>
    public override RunSystems.RunManagerState TryChange(RunSystems.RunManagerState newState)
    {
        if (newState.myID == RunManagerStates.SelectingNode || newState.myID == RunManagerStates.OnEvent)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }

        return this;
    }
}
