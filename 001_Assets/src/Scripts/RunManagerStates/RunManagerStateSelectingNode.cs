/*
 * Handles the run map while the player picks a node to travel to. OnEnter subscribes to the cursor
 * enter and exit events and to controller changes, and OnExit removes the same handlers and clears
 * the preview. Each frame, Execute moves through a layer with the axis once a 0.2 second wait has
 * built up. It then reads accept and back input differently for mouse and for controller.
 * TryChange lets the state be left only for moving the ship, the garage or loading the next act.
 */
using RunSystems;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State in with the player has to select a node to go.
/// </summary>
public class RunManagerStateSelectingNode : RunManagerState
{
    private readonly RunManagerBehaviour currentRunManagerBehaviour;
    /// <summary>
    /// Seconds since the last controller move between nodes. It is reset only after such a move, so
    /// holding the axis steps one node every 0.2 seconds. Past 0.2, the axis is polled every frame
    /// until a move happens.
    /// </summary>
    private float waitToChange;
    public RunManagerStateSelectingNode(RunManagerBehaviour runManagerBehaviour) : base(runManagerBehaviour, RunManagerStates.SelectingNode)
    {
        currentRunManagerBehaviour = runManagerBehaviour;
    }

    public override void OnEnter()
    {
        currentRunManagerBehaviour.OnCursorEnterOnNode += OnEnterCursorOnNode;
        currentRunManagerBehaviour.OnCursorExitOnNode += OnExitCursorFromNode;
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInRunUIManager;
    }

    public override void Execute()
    {
        waitToChange += Time.deltaTime;
        if (waitToChange > 0.2f)
        {
            ChangeBetweenNodes();
        }
        currentRunManagerBehaviour.ShipIdleAnimation();
        currentRunManagerBehaviour.currentRunCamera.MoveCameraOnExecute();
        if (InputManager.instance.IsControllingWithMouse == false)
        {
            if (InputManager.instance.GetUiOpenGaragePressed())
                currentRunManagerBehaviour.currentRunUIManager.EnterGarage();
            if (InputManager.instance.GetUiAcceptPressed())
            {
                // Accept triggers the node click only when the cursor is not already on a node.
                // The return skips the back check for this frame.
                if (!currentRunManagerBehaviour.isOnNode)
                {
                    currentRunManagerBehaviour.ClickOnNodeBeforeLandButton();
                    return;
                }
                
            }
            if (InputManager.instance.GetUiBackPressed())
            {
                if (currentRunManagerBehaviour.isNodeSelected)
                {
                    currentRunManagerBehaviour.DeselectNodeBeforeLandButton();
                    return;
                }
            }
        }
        else
        {
            // In the mouse branch the click requires the cursor to be on a node. Unselecting
            // always deselects and raises the node exit event.
            if (InputManager.instance.SelectCharacter() == true)
            {
                if (currentRunManagerBehaviour.isOnNode)
                {
                    currentRunManagerBehaviour.ClickOnNodeBeforeLandButton();
                    return;
                }
                
            }
            if (InputManager.instance.UnselectCharacter() == true)
            {
                currentRunManagerBehaviour.DeselectNodeBeforeLandButton();
                currentRunManagerBehaviour.InvokeOnNodeExitEvent();
                return;
            }
        }
    }

    private void ChangeBetweenNodes()
    {
        if (InputManager.instance.NextNodeAxis() > 0.1f)
        {
            // With no previewed node, the first available one is previewed, and the lines below
            // read previewedNode after this call.
            if (currentRunManagerBehaviour.previewedNode == null)
            {
                currentRunManagerBehaviour.PreviewFirstAvailableNode();
            }
            int intLayer = currentRunManagerBehaviour.previewedNode.MyEntity.yLayerInMap;
            List<RunNodeEntity> myLayer = currentRunManagerBehaviour.currentMapManager.MyEntity.GetNodesLayer(intLayer);
            // Nodes are indexed by xHeightInLayer within their layer. Example: with a layer of 3
            // nodes and the preview at index 1, 2 > 1 holds, so index 2 is tried. At index 2 the
            // test 2 > 2 fails and nothing moves.
            if (myLayer.Count - 1 > currentRunManagerBehaviour.previewedNode.MyEntity.xHeightInLayer)
            {
                var nextIndex = currentRunManagerBehaviour.previewedNode.MyEntity.xHeightInLayer + 1;
                var nextNode = currentRunManagerBehaviour.currentMapManager.GetRunNodeBehaviourFromEntity(myLayer[nextIndex]);
                {
                    // A node that cannot be selected is not skipped over; the move simply does not
                    // happen.
                    if (nextNode.MyEntity.canBeSelected)
                    {
                        OnExitCursorFromNode();
                        if (InputManager.instance.IsControllingWithMouse == false)
                        {
                            currentRunManagerBehaviour.DestroyFlagToChangeBetweenNodesWithController();
                            waitToChange = 0;
                        }
                        OnEnterCursorOnNode(nextNode);
                    }
                }
            }
        }

        if (InputManager.instance.NextNodeAxis() < -0.1f)
        {

            if (currentRunManagerBehaviour.previewedNode == null)
            {
                currentRunManagerBehaviour.PreviewFirstAvailableNode();
            }
            // Index 0 is the first node of the layer, so there is no earlier node to move to.
            if (currentRunManagerBehaviour.previewedNode.MyEntity.xHeightInLayer > 0)
            {
                var myLayerY = currentRunManagerBehaviour.previewedNode.MyEntity.yLayerInMap;
                var prevIndex = currentRunManagerBehaviour.previewedNode.MyEntity.xHeightInLayer - 1;
                List<RunNodeEntity> myLayer = currentRunManagerBehaviour.currentMapManager.MyEntity.GetNodesLayer(myLayerY);
                var prevNode = currentRunManagerBehaviour.currentMapManager.GetRunNodeBehaviourFromEntity(myLayer[prevIndex]);
                {
                    if (prevNode.MyEntity.canBeSelected)
                    {
                        OnExitCursorFromNode();
                        if (InputManager.instance.IsControllingWithMouse == false)
                        {
                            currentRunManagerBehaviour.DestroyFlagToChangeBetweenNodesWithController();
                            waitToChange = 0;
                        }
                        OnEnterCursorOnNode(prevNode);
                    }
                }
            }
        }
    }

    public void OnEnterCursorOnNode(RunNode runNode)
    {
        bool anyNodeSelected = runNode.myRunManager.isNodeSelected;
        if (anyNodeSelected == false)
        {
            // The hover sound plays only when no node is selected yet on that node's run manager.
            // The preview is set in either case.
            SoundManager.Instance.PlaySound("NodePlanetHover_sound", false);
        }
        currentRunManagerBehaviour.SetPreviewedNode(runNode);
    }
    public void OnExitCursorFromNode()
    {
        currentRunManagerBehaviour.DeletePreviewedNode(false);
    }

    /// <summary>
    /// Switching to a controller previews the first available node, which gives axis navigation a
    /// starting point. Switching to the mouse removes the preview.
    /// </summary>
    private void UpdateUIWithInputInRunUIManager()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            currentRunManagerBehaviour.PreviewFirstAvailableNode();
        }
        else
        {
            currentRunManagerBehaviour.DeletePreviewedNode(true);
        }
    }
    public override void OnExit()
    {
        // Removing the handlers stops cursor and controller events from reaching this state after
        // it is left.
        currentRunManagerBehaviour.OnCursorEnterOnNode -= OnEnterCursorOnNode;
        currentRunManagerBehaviour.OnCursorExitOnNode -= OnExitCursorFromNode;
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInRunUIManager;
        currentRunManagerBehaviour.DeletePreviewedNode(true);
    }

    public override RunManagerState TryChange(RunManagerState newState)
    {
        // Any other requested state is refused and this state stays current. An accepted change
        // runs OnExit on this state before OnEnter on the new one.
        if (newState.myID == RunManagerStates.MovingShip ||
        newState.myID == RunManagerStates.Garage ||
        newState.myID == RunManagerStates.LoadingNextAct)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
}
