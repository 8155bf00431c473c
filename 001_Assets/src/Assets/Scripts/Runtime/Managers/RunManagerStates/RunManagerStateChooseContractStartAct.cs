/*
 * Shows the contract choice panel when the run enters this state, parented to the run UI and
 * initialised with the run manager. While the panel is open the ship idles, and the state accepts
 * only a switch to node selection.
 */
using UnityEngine;

/// <summary>
///     State in which the player must choose a contract at the start of the Act.
/// </summary>
public class RunManagerStateChooseContractStartAct : RunSystems.RunManagerState
{
    private RunManagerBehaviour currentRunManagerBehaviour;
    private ChooseContractAtTheStartOfTheAct chooseContractStartAct;

    public RunManagerStateChooseContractStartAct(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.ChooseContractStartAct)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }

    public override void OnEnter()
    {
        chooseContractStartAct = GameObject.Instantiate(
            RepresentationPool.instance.prefab_ChooseContractOnStartActPanel, 
            currentRunManagerBehaviour.currentRunUIManager.transform).GetComponent<ChooseContractAtTheStartOfTheAct>();
        chooseContractStartAct.Init(currentRunManagerBehaviour);
    }

    public override void Execute()
    {
        currentRunManagerBehaviour.ShipIdleAnimation();
    }


    /// <summary>
    /// Any other requested state is refused by returning this state, so the run stays here until
    /// node selection is requested.
    /// </summary>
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
