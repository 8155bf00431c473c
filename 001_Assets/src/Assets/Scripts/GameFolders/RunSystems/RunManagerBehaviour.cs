/*
 * Runs the star-map part of a run. Init starts a coroutine that spreads setup over several frames:
 * loading screen, skybox, map generator, ship, then camera and UI. After that it restores or
 * advances which planets can be selected and picks the starting state from the saved run entity.
 * Once loading ends, Update runs the current state every frame. Picking a planet goes from preview
 * to selection to TryEnterPreviewedNode, which writes the chosen node into the run entity and
 * moves to the moving-ship state. The one planetNameUi object is shared by all the planet UI
 * methods, and isOnNode, isNodeSelected and hasToWait decide whether it is destroyed at once,
 * after a delay, or kept.
 */
using Map;
using Modules;
using RunSystems;
using System.Collections;
using System.Collections.Generic;
using Tutorial;
using UnityEngine;
using UnityEngine.UI;

public class RunManagerBehaviour : MonoBehaviour, ILoadble
{
    /// <summary>
    /// Set only by Init; almost every member reads it, so Init must run before anything else is
    /// called.
    /// </summary>
    RunManagerEntity myEntity;
    public RunManagerEntity MyEntity => myEntity;

    [HideInInspector]
    public RunUIManager currentRunUIManager = null;
    [HideInInspector]
    public RunCameraBehaviour currentRunCamera = null;
    [HideInInspector]
    public MapGeneratorBehaviour currentMapManager;
    private RunNode _previewedNode = null;
    public RunNode previewedNode => _previewedNode;
    /// <summary>
    /// Looks up the map view of the run entity's current node; ShipIdleAnimation treats a null
    /// result as the ship not having landed anywhere yet.
    /// </summary>
    public RunNode CurrentNodeBehaviour => currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity);
    [HideInInspector]
    public RunMapSpaceshipBehaviour instantiated_spaceShip = null;
    /// <summary>
    /// Gates Update, so no state runs while the loading coroutine is still building the scene.
    /// </summary>
    bool isDone = false;
    public bool IsDone => isDone;

    // The run entity keeps the state that is entered, so a saved run is continued from it.
    RunManagerState myState { get => _myState; set { _myState = value; MyEntity.runManagerState = value.myID; } }
    RunManagerState _myState;

    /// <summary>
    /// Planets UI
    /// </summary>

    [HideInInspector]
    public GameObject planetNameUi;
    /// <summary>
    /// While this or isOnNode is true, DeletePreviewedNode keeps the planet name UI alive.
    /// </summary>
    [HideInInspector]
    public bool isNodeSelected = false;
    [HideInInspector]
    public RunNode nodeSelected;
    [HideInInspector]
    public bool isOnNode = false;
    /// <summary>
    /// Set by DeselectNodeBeforeLandButton under mouse control, so the next DeletePreviewedNode
    /// waits 0.3 s before removing the UI after the flag animations have been started.
    /// </summary>
    private bool hasToWait = false;

    #region Initializers
    // MasterController calls this
    public void Init(RunManagerEntity _myEntity, bool _hasToUnlockNewNodes, ModuleEntity _moduleUnlocked)
    {
        // Stored before the coroutine starts, because the coroutine reads myEntity from its first
        // frame on.
        myEntity = _myEntity;
        StartCoroutine(LoadOnInit(_hasToUnlockNewNodes, _moduleUnlocked));
    }
    IEnumerator LoadOnInit(bool _hasToUnlockNewNodes, ModuleEntity _moduleUnlocked)
    {
        // The loading screen comes first; each later yield returns null, so the heavier setup
        // steps fall on separate frames behind it.
        MasterUI.Instance.InstantiateLoadingScreen(this, true);
        yield return null;
        var skyboxIndex = myEntity.GetCurrentSkyboxIndex();
        // The index from the run entity selects an entry in the pool's skybox list.
        RenderSettings.skybox = RepresentationPool.instance.skyboxList[skyboxIndex];

        yield return null;
        // The map manager must be created and initialised before any GetRunNodeBehaviourFromEntity
        // call below.
        currentMapManager = Instantiate(RepresentationPool.instance.prefab_MapManager, transform).GetComponent<MapGeneratorBehaviour>();
        currentMapManager.Init(MyEntity.currentActMapGeneratorEntity,this);

        yield return null;

        // The ship must exist before SetNodesOnInit, because UnlockNextNodes spawns a particle
        // from it.
        instantiated_spaceShip = Instantiate(RepresentationPool.instance.player_Spaceship, gameObject.transform).GetComponent<RunMapSpaceshipBehaviour>();

        // The camera must exist before SetNodesOnInit, because the unlock steps aim it at the
        // current node.
        InstantiateRunCameraAndUI(_moduleUnlocked);

        // Can already enter the next-act loading state; the myState setter writes that state's ID
        // into the entity, and InitState reads it there.
        SetNodesOnInit(_hasToUnlockNewNodes);

        InitState();
        SoundManager.Instance.TryPlayNextRunNodeMusic();
        SoundManager.Instance.RemoveLowPassFilter();
        yield return null;


        // Set before the lines are painted, so Update starts running the state from the next frame
        // on.
        isDone = true;
        // start run & camera
        RunNode lastRunNode = currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity);
        // At the start of a run there is no current node, so no outgoing lines are queued or
        // painted.
        if (lastRunNode != null)
        {
            for (int i = 0; i < lastRunNode.lineRendererList.Count; i++)
            {
                currentMapManager.nextPossibleLines.Add(lastRunNode.lineRendererList[i]);
            }
            currentMapManager.PaintLines(lastRunNode);
        }

        currentRunUIManager.RefreshUI();
    }
    void Update()
    {
        if (IsDone)
        {
            // Each state's Execute runs once per frame for as long as this behaviour is updating.
            myState.Execute();
            // Map time is counted through the MasterController's current run entity, not through
            // myEntity.
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.UpdateTimeInNodeMap();
        }
    }
    public void InstantiateRunCamera()
    {
        // Guard so that repeated calls keep the existing camera; the UI, unlike the camera, is
        // rebuilt on every InstantiateRunCameraAndUI call.
        if (currentRunCamera == null)
        {
            currentRunCamera = Instantiate(RepresentationPool.instance.prefab_RunCamera, this.transform).GetComponent<RunCameraBehaviour>();
            currentRunCamera.Init(this);
        }
    }
    public void InstantiateRunCameraAndUI(ModuleEntity _moduleUnlocked)
    {
        InstantiateRunCamera();
        if (currentRunUIManager != null) Destroy(currentRunUIManager.gameObject); // when loading act1 (this will need to be destroyed)
        currentRunUIManager = Instantiate(RepresentationPool.instance.prefab_RunUIManager, MasterUI.Instance.transform).GetComponent<RunUIManager>();
        currentRunUIManager.Init(this, _moduleUnlocked);
    }
    #endregion

    //---------------

    public void ShipIdleAnimation()
    {
        float t = Time.time;

        // Bobbing offset: x is the ship's LeftOffset and y is cos(time) with amplitude 1, so at t
        // = 0 it is 1, near t = 3.14 s it is −1, and it repeats about every 6.28 s.
        Vector3 currentPlayerPos = new Vector3(instantiated_spaceShip.LeftOffset, 1 * Mathf.Cos(t), 0);

        // With a current node the ship hovers next to it; otherwise it hovers at the first
        // starting node plus the ship's InitialPosition.
        if (CurrentNodeBehaviour != null) instantiated_spaceShip.MoveToPosition(CurrentNodeBehaviour.transform.position + currentPlayerPos);
        else
        {
            instantiated_spaceShip.MoveToPosition(currentMapManager.startingNodes[0].transform.position + instantiated_spaceShip.InitialPosition + currentPlayerPos);

            // One-shot flag: the starting paths are painted once, then the flag is cleared so
            // later frames skip the painting.
            if (MyEntity.shouldPaintPathsFromShip)
            {
                currentMapManager.PaintPathsFromShipAtTheBeginning();
                MyEntity.shouldPaintPathsFromShip = false;
            }
        }
    }

    #region State methods

    /// <summary>
    /// Chooses the first state from the saved state. None with a finished first run gives contract
    /// choice; None without one goes straight to node selection. SelectingNode or Garage resumes
    /// node selection, and OnEvent or MovingShip resumes on the event. Any other saved value leaves
    /// myState as it is.
    /// </summary>
    public void InitState()
    {
        RunManagerStates savedState = MyEntity.runManagerState;
        if (savedState == RunManagerStates.None && TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedTheFirstRun)
        {
            myState = new RunManagerStateChooseContractStartAct(this);
            myState.OnEnter();
        }
        else if(savedState == RunManagerStates.None)
        {
            myState = new RunManagerStateSelectingNode(this);
            myState.OnEnter();
        }
        else if (savedState == RunManagerStates.SelectingNode || savedState == RunManagerStates.Garage)
        {
            myState = new RunManagerStateSelectingNode(this);
            myState.OnEnter();
        }
        else if (savedState == RunManagerStates.OnEvent || savedState == RunManagerStates.MovingShip)
        {
            myState = new RunManagerStateOnEvent(this);
            myState.OnEnter();
        }
    }

    public void StartStateSelectingNode()
    {
        // The current state's TryChange decides which state comes back; whatever it returns
        // becomes current and is saved into the entity by the setter.
        myState = myState.TryChange(new RunManagerStateSelectingNode(this));
    }
    public void StartStateMovingShip()
    {
        myState = myState.TryChange(new RunManagerStateMovingShip(this));
    }
    public void StartStateOnEvent()
    {
        myState = myState.TryChange(new RunManagerStateOnEvent(this));
    }
    public void StartStateGarage()
    {
        myState = myState.TryChange(new RunManagerStateOnGarage(this));
    }
    public void StartStateLoadingNextAct()
    {
        // Unlike the other transitions, this one bypasses TryChange and calls OnEnter directly.
        myState = new RunManagerStateLoadingNextAct(this);
        myState.OnEnter();
    }

    #endregion

    //---------------

    #region Planet UI

    //Always when planet clicked update with its values
    public void SetPreviewedNode(RunNode _nodeToPreview)
    {
        // Clears the old previewed node; the old UI itself is removed only if neither isOnNode nor
        // isNodeSelected is set.
        DeletePreviewedNode(true);

        _previewedNode = _nodeToPreview;

        // A new UI is built only when none exists; a UI that survived the delete above, or one
        // still waiting for a delayed destroy, is kept as it is.
        if (planetNameUi == null)
        {
            planetNameUi = Instantiate(RepresentationPool.instance.prefab_PlanetNameUI, previewedNode.transform);
            planetNameUi.GetComponent<MoveObjectWorldToRectTransform>().Init(currentRunCamera.cameraComponent, previewedNode.gameObject, Vector3.zero);
            // Combat planets and other planets use different setup calls on the name UI.
            if (previewedNode.MyEntity.myRunNodeType is RunNodeTypeCombat) planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().InitCombatNode(previewedNode);
            else planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().InitNoCombatNode(previewedNode);
        }
    }
    // When mouse exit of planets spawn a delayed destro because when mouse exit it dont touch other planet
    public void DeletePreviewedNode(bool _shouldClearPreviewedNode)
    {
        // Passing false keeps the previewed node and only takes down the UI.
        if (_shouldClearPreviewedNode)
            _previewedNode = null;

        if (planetNameUi != null && !isOnNode && !isNodeSelected)
        {
            if (hasToWait)
                StartCoroutine(WaitToDestroy());
            else
            {
                Destroy(planetNameUi);
                planetNameUi = null;
            }
        }
    }
    private IEnumerator WaitToDestroy()
    {
        // Holds on to this exact UI object, because planetNameUi may point to a new one by the
        // time the wait ends.
        GameObject uiToDestroy = planetNameUi;
        yield return new WaitForSeconds(.3f);
        // hasToWait is reset only when the wait is over, so every delete during those 0.3 s also
        // takes the delayed path.
        hasToWait = false;
        Destroy(uiToDestroy);
        // Clears the field only if it still refers to the destroyed object, so a UI created during
        // the wait stays referenced.
        if (planetNameUi == uiToDestroy) planetNameUi = null;
    }
    public void PreviewFirstAvailableNode()
    {
        int layerToPreview;
        // Picks the layer to preview: if the current node sits on layer 3 and can still be
        // selected, layer 3 is used; otherwise the layer of its first outgoing node. With no
        // current node, layer 0 is used.
        if (myEntity.currentNodeEntity != null)
        {
            if (MyEntity.currentNodeEntity.canBeSelected)
                layerToPreview = MyEntity.currentNodeEntity.yLayerInMap;
            else
                layerToPreview = MyEntity.currentNodeEntity.outgoing[0].yLayerInMap;
        }
        else
        {
            layerToPreview = 0;
        }

        List<RunNodeEntity> nodesLayerList = currentMapManager.MyEntity.GetNodesLayer(layerToPreview);
        // Previews the first node of that layer, which relies on the layer holding at least one
        // node.
        RunNode runNodeFromEntity = currentMapManager.GetRunNodeBehaviourFromEntity(nodesLayerList[0]);

        SetPreviewedNode(runNodeFromEntity);
    }
    public void ClickOnNodeBeforeLandButton()
    {
        // The click sound plays only on the first selection, not again while a node is already
        // selected.
        if (!isNodeSelected) SoundManager.Instance.PlaySound("NodePlanetClick_sound", false);
        isNodeSelected = true;
        // Compares against the node selected before this click; the UI is rebuilt only when a
        // different planet is chosen.
        if (nodeSelected != previewedNode)
        {
            Destroy(planetNameUi);
            planetNameUi = Instantiate(RepresentationPool.instance.prefab_PlanetNameUI, previewedNode.transform);
            planetNameUi.GetComponent<MoveObjectWorldToRectTransform>().Init(currentRunCamera.cameraComponent, previewedNode.gameObject, Vector3.zero);
            if (previewedNode.MyEntity.myRunNodeType is RunNodeTypeCombat) planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().InitCombatNode(previewedNode);
            else planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().InitNoCombatNode(previewedNode);
        }
        nodeSelected = previewedNode;

        if (planetNameUi != null)
        {
            TextPlanetNameUIBehaviour t = planetNameUi.GetComponent<TextPlanetNameUIBehaviour>();
            // Both land buttons lead to TryEnterPreviewedNode, whichever of them the planet type
            // shows.
            t.landButtonCombat.GetComponent<Button>().onClick.AddListener(TryEnterPreviewedNode);
            t.landButtonEventStore.GetComponent<Button>().onClick.AddListener(TryEnterPreviewedNode);
        }

        // Without a mouse, focus moves to the land button that matches the node type, and that
        // button's selected sprite is set by hand.
        if (!InputManager.instance.IsControllingWithMouse)
        {
            if (nodeSelected.MyEntity.myRunNodeType is RunNodeTypeCombat)
            {
                MasterUI.Instance.SetNewUISelectedGO(planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonCombat);
                planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonCombat.GetComponent<Button>().image.sprite = planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonCombat.GetComponent<Button>().spriteState.selectedSprite;
            }
            else
            {
                MasterUI.Instance.SetNewUISelectedGO(planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonEventStore);
                planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonEventStore.GetComponent<Button>().image.sprite = planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonEventStore.GetComponent<Button>().spriteState.selectedSprite;
            }
        }

        nodeSelected.MyEntity.myRunNodeType.ShowInfo();

        // Aims the camera at the chosen planet once its info is shown.
        currentRunCamera.SetAimedPositionWithNode(nodeSelected);

        if (planetNameUi != null)
        {
            planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().landButtonCombat.GetComponent<TutorialArrowButtonSelector>().Init();
            // Counts one step of the planet-selection tutorial objective, if a tutorial manager
            // exists.
            TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("selectPlanet_ID", 1);
        }
    }
    public void DeselectNodeBeforeLandButton()
    {
        // Clears the selection first, so a later DeletePreviewedNode is no longer blocked by
        // isNodeSelected.
        isNodeSelected = false;
        nodeSelected = null;
        //seleccionar y deseleccionar animaciones
        if (planetNameUi != null && planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().isFlagDeployed)
        {
            // Under mouse control the next delete is delayed so the flag animations started below
            // can play.
            if (InputManager.instance.IsControllingWithMouse) hasToWait = true;
            planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().ExecuteFlagAnimation(1, false);
            planetNameUi.GetComponent<TextPlanetNameUIBehaviour>().ExecuteFlagAnimation(3, false);
        }
    }
    public void DestroyFlagToChangeBetweenNodesWithController()
    {
        // Removes the UI at once, ignoring the selection flags and the delay.
        if (planetNameUi != null)
        {
            Destroy(planetNameUi.gameObject);
            planetNameUi = null;
        }
    }
    public void TryEnterPreviewedNode()
    {
        if (previewedNode != null)
        {
            if (MyEntity.currentNodeEntity != null)
            {
                RunNode currentParentNode = currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity);
                // The index of the previewed node in outgoing also picks the line in
                // lineRendererList, so the two lists must be in the same order.
                for (int i = 0; i < currentParentNode.MyEntity.outgoing.Count; i++)
                {
                    if (currentParentNode.MyEntity.outgoing[i] == previewedNode.MyEntity)
                    {
                        // add line
                        currentMapManager.pastPathLines.Add(currentParentNode.lineRendererList[i]);
                        // Once a path is chosen, the other candidate lines are no longer next
                        // possible lines.
                        currentMapManager.nextPossibleLines.Clear();
                    }
                }
            }

            if (planetNameUi != null)
            {
                // The field is not reset here, but Unity's == null treats a destroyed object as
                // null, so later null checks see the UI as gone.
                Destroy(planetNameUi);
            }

            MyEntity.nodesSelectedDuringAct.Add(previewedNode.MyEntity);

            // The chosen node becomes current before the state change, so the moving-ship state
            // works from it.
            MyEntity.currentNodeEntity = previewedNode.MyEntity;
            _previewedNode = null;
            nodeSelected = null;
            SoundManager.Instance.PlaySound("LandButton_sound", false);

            // Preview and selection are already cleared, so the moving ship starts with no planet
            // UI state left over.
            StartStateMovingShip();
        }
    }
    #endregion

    public delegate void RunNodeMouseEnterDelegate(RunNode runNode);
    public event RunNodeMouseEnterDelegate OnCursorEnterOnNode;

    public delegate void RunNodeMouseExitDelegate();
    public event RunNodeMouseExitDelegate OnCursorExitOnNode;

    public void InvokeOnNodeEnterEvent(RunNode previewedRunNode)
    {
        // Fires only when there are subscribers; planet hover is reported to listeners through
        // these two events.
        OnCursorEnterOnNode?.Invoke(previewedRunNode);
    }
    public void InvokeOnNodeExitEvent()
    {
        OnCursorExitOnNode?.Invoke();
    }

    public EventInfo GetEvent()
    {
        // The next event is chosen and its weights updated only once; later calls return the
        // cached event until the entity's field is cleared.
        if(MyEntity.nextEventInfoForNextEventNode == null)
        {
            EventWeights eventWeights = MyEntity.currentActMapGeneratorEntity.GetEventToLoadThisAct(0);
            MyEntity.currentActMapGeneratorEntity.UpdateEventWeights(eventWeights, this);
            myEntity.nextEventInfoForNextEventNode = eventWeights.myEvent;
        }

        return myEntity.nextEventInfoForNextEventNode;
    }

    #region NodesFunctioning Steps //---------------

    // step 1
    void SetNodesOnInit(bool hasToUnlockNewNodes)
    {
        // Three cases: no current node starts a new run; a request to unlock advances from the
        // current node; otherwise the map is restored up to where the run stands.
        if(MyEntity.currentNodeEntity == null)
        {
            UnlockFirstPlanetsOnRun();
        }
        else if (hasToUnlockNewNodes)
        {
            // On the last node of an act, every shown node is made unselectable and refreshed,
            // then the next act starts loading.
            if(MyEntity.IsLastNodeInAct)
            {
                for (int i = 0; i < MyEntity.nodesAlreadyShowed.Count; i++)
                {
                    currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]).ChangeCanBeSelectedState(false);
                    MyEntity.nodesAlreadyShowed[i].myRunNodeType.Init(currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]), this); //can be selected and unknown mat
                    currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]).ShowMaterialEventsAndStore();
                }

                StartStateLoadingNextAct();
            }
            else
            {
                UnlockNextNodes();
            }
        }
        else
        {
            UnlockRunNodesTillCurrentPosition();
        }
    }
    // step 2
    void UnlockFirstPlanetsOnRun()
    {
        // Layer 0 holds the first planets, and all of them become selectable.
        List<RunNodeEntity> nodesLayer = currentMapManager.MyEntity.GetNodesLayer(0);
        for (int i = 0; i < nodesLayer.Count; i++)
        {
            currentMapManager.GetRunNodeBehaviourFromEntity(nodesLayer[i]).ChangeCanBeSelectedState(true);
        }
        for (int i = 0; i < currentMapManager.startingNodes.Count; i++)
        {
            currentMapManager.startingNodes[i].MyEntity.myRunNodeType.Init(currentMapManager.startingNodes[i], this);
            currentMapManager.startingNodes[i].ShowMaterialEventsAndStore();

            // Starting nodes are recorded as shown so that a reload can restore their look.
            MyEntity.nodesAlreadyShowed.Add(currentMapManager.startingNodes[i].MyEntity); // to show cm and height when loadedist
        }
    }
    // step 2 variant
    void UnlockRunNodesTillCurrentPosition()
    {
        int currentLayer = MyEntity.currentNodeEntity.yLayerInMap;
        // The loop bound is inclusive: for current layer 2 it handles layers 0, 1 and 2, and gives
        // every unselectable node on them the non-selectable feedback.
        for (int i = 0; i <= currentLayer; i++)
        {
            List<RunNodeEntity> nodesLayer = currentMapManager.MyEntity.GetNodesLayer(i);
            for (int j = 0; j < nodesLayer.Count; j++)
            {
                RunNodeEntity tempNodeEntitySaver = nodesLayer[j];
                if (!tempNodeEntitySaver.canBeSelected)
                {
                    RunNode runNode = currentMapManager.GetRunNodeBehaviourFromEntity(tempNodeEntitySaver);
                    runNode.InstantiateNonSelectableFeedback();
                }
            }
        }
        // Re-applies each shown node's type setup and materials, so the visited and revealed
        // planets look as they did before the reload.
        for (int i = 0; i < MyEntity.nodesAlreadyShowed.Count; i++)
        {
            // para q aparezca cm el combat o no el mat y evento al q se ha ido
            MyEntity.nodesAlreadyShowed[i].myRunNodeType.Init(currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]), this);// can be selected and unknown material
            currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]).ShowMaterialEventsAndStore();
        }
        currentRunCamera.SetAimedPositionWithNode(currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity));
    }

    public void UnlockNextNodes()
    {
        instantiated_spaceShip.InstantiateUnlockNextPlanetParticle();
        for (int i = 0; i < MyEntity.nodesAlreadyShowed.Count; i++)
        {
            // A store that is the current node is skipped, so its already-known contents stay
            // shown instead of being reset.
            if (!(myEntity.currentNodeEntity.myRunNodeType is RunNodeTypeStore && myEntity.currentNodeEntity == MyEntity.nodesAlreadyShowed[i]))// to not hide the material of this node that we know (already bought it)
            {
                currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]).ChangeCanBeSelectedState(false);
                MyEntity.nodesAlreadyShowed[i].myRunNodeType.Init(currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]), this); //can be selected and unknown mat
                currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.nodesAlreadyShowed[i]).ShowMaterialEventsAndStore();
            }
        }

        // Each outgoing node of the current node becomes selectable and is added to the shown
        // list.
        for (int i = 0; i < MyEntity.currentNodeEntity.outgoing.Count; i++)
        {
            RunNode runNode = currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity.outgoing[i]);
            runNode.ChangeCanBeSelectedState(true);
            runNode.MyEntity.myRunNodeType.Init(runNode, this);
            MyEntity.nodesAlreadyShowed.Add(runNode.MyEntity);

            // on first time completed
            if (MyEntity.currentRunAct == 0)
            {
                // Only a boss combat node counts; the as-cast with ?? false treats non-combat
                // nodes as false. Acts 0, 1 and 2 each add to their own completion counter, and
                // other act numbers add to none.
                if ((runNode.MyEntity.myRunNodeType as RunNodeTypeCombat)?.isBossNode ?? false)// to prevent when completing the same node twice, not only standard planet, but the combat planet
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeCompletedFirstAct();
                }
            }
            else if (MyEntity.currentRunAct == 1)
            {
                if ((runNode.MyEntity.myRunNodeType as RunNodeTypeCombat)?.isBossNode ?? false)// to prevent when completing the same node twice, not only standard planet, but the combat planet
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeCompletedSecondAct();
                }
            }
            else if (MyEntity.currentRunAct == 2)
            {
                if ((runNode.MyEntity.myRunNodeType as RunNodeTypeCombat)?.isBossNode ?? false)// to prevent when completing the same node twice, not only standard planet, but the combat planet
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeCompletedThirdAct();
                }
            }
        }

        // Queues and paints the current node's outgoing lines, like the end of LoadOnInit.
        RunNode currentParentNode = currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity);
        for (int i = 0; i < currentParentNode.lineRendererList.Count; i++)
        {
            currentMapManager.nextPossibleLines.Add(currentParentNode.lineRendererList[i]);
        }
        currentMapManager.PaintLines(currentParentNode);
        StartCoroutine(ShowNextNodesAnimation());

        currentRunCamera.SetAimedPositionWithNode(currentMapManager.GetRunNodeBehaviourFromEntity(MyEntity.currentNodeEntity));

        // Saving happens now, before the reveal coroutine has finished.
        TemporalSingleton<MasterController>.Instance.SaveGame();
    }

    // Step 3-5
    private IEnumerator ShowNextNodesAnimation()
    {
        // Captured at the start, so the planets revealed after the wait are the ones from when the
        // coroutine began.
        RunNodeEntity currentRunNodeEntity = MyEntity.currentNodeEntity;
        // Run UI buttons stay disabled for the 2 s wait and are turned back on after the UI
        // refresh.
        currentRunUIManager.SetButtonsInteractable(false);
        yield return new WaitForSeconds(2f); // make the ship wait until they can materialize

        TemporalSingleton<MasterController>.Instance.tutorialManager?.TryStartNewTutorialAct();

        currentRunUIManager.RefreshUI();
        currentRunUIManager.SetButtonsInteractable(true);

        for (int i = 0; i < currentRunNodeEntity.outgoing.Count; i++)
        {
            RunNode node = currentMapManager.GetRunNodeBehaviourFromEntity(currentRunNodeEntity.outgoing[i]);
            node.ShowMaterialEventsAndStore();
        }
    }

    #endregion

    public ModuleSubstitutionBehaviourMenu InstantiateSubstitutionMenu(ModuleEntity moduleToChange)
    {
        // The menu is placed under MasterUI and filled with the inventory of the
        // MasterController's current run, and the caller gets the instance back.
        ModuleSubstitutionBehaviourMenu m = Instantiate(RepresentationPool.instance.prefab_SubstitutionMenu, MasterUI.Instance.transform).GetComponent<ModuleSubstitutionBehaviourMenu>();
        m.Init(moduleToChange, TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory);
        return m;
    }
}
