/*
 * Event node: Init fetches an event from the run manager, and StartNodeFunctionality fades in,
 * opens the event UI and saves the game.
 */
using UI;
using UnityEngine;

public class RunNodeTypeEvent : RunNodeType
{
    public override void Init(RunNode _myRunNode, RunManagerBehaviour _currentRunManagerBehaviour)
    {
        this.hasBeenInitStoreOrEvent = true;
        myRunNode = _myRunNode;
        currentRunManagerBehaviour = _currentRunManagerBehaviour;
        myEvent = currentRunManagerBehaviour.GetEvent();
    }

    public override void ShowInfo()
    {
        currentRunManagerBehaviour.currentRunUIManager.ShowInfoHoverEvent();
    }

    public override void StartNodeFunctionality()
    {
        MasterUI.Instance.FadeIn();
        currentRunManagerBehaviour.currentRunUIManager.InstantiateEventUIManager(myRunNode);
        TemporalSingleton<MasterController>.Instance.SaveGame();
    }
    
    public override void Serialize(ref Backend.SaveGameStruct_RunNode result)
    {
        // Only the node type is written; the event picked in Init is not part of the save data.
        result.RunNodeType = (uint)Backend.SaveGameStruct_RunNodeType.Event;
    }
}
