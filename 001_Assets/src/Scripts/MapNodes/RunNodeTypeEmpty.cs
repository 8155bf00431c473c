/// <summary>
///     A planet with nothing on it (the tutorial's map): landing on it goes on to the next nodes.
/// </summary>
public class RunNodeTypeEmpty : RunNodeType
{
    public override void Init(RunNode _myRunNode, RunManagerBehaviour _currentRunManagerBehaviour)
    {
        myRunNode = _myRunNode;
        currentRunManagerBehaviour = _currentRunManagerBehaviour;
    }

    public override void ShowInfo()
    {
        currentRunManagerBehaviour.currentRunUIManager.ShowInfoHoverEvent();
    }

    public override void StartNodeFunctionality()
    {
        // Back from the zoom on the planet to the map, as after an event, with the next planets reachable.
        MasterUI.Instance.FadeIn();
        UnityEngine.Object.Destroy(currentRunManagerBehaviour.currentRunCamera.gameObject);
        currentRunManagerBehaviour.currentRunCamera = null;
        currentRunManagerBehaviour.InstantiateRunCamera();
        currentRunManagerBehaviour.StartStateSelectingNode();
        currentRunManagerBehaviour.currentRunCamera.SetAimedPositionWithNode(myRunNode);
        currentRunManagerBehaviour.UnlockNextNodes();
    }

    public override void Serialize(ref Backend.SaveGameStruct_RunNode result)
    {
        result.RunNodeType = (uint)Backend.SaveGameStruct_RunNodeType.Empty;
    }
}
