/*
 * Builds and persists a layered node map for a run, then draws its connections as line renderers.
 * On a first visit, Init calls GenerateAll, which picks a layer count, spawns the nodes, and walks
 * random paths back from the boss to the first layer. It turns consecutive path nodes into
 * incoming and outgoing links, untangles crossing links, deletes nodes left without links, and
 * draws a line per outgoing link. It then assigns event and store types and copies every node
 * entity into the map entity for saving. On a later visit, Init rebuilds the scene from those
 * saved entities and redraws the lines. allNodesPerLayer, indexed by layer and then by
 * xHeightInLayer, is the shared lookup that path building, cleanup, type assignment and
 * GetRunNodeBehaviourFromEntity all rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Map
{
    /// <summary>
    /// Holds the scene side of the map, while MapGeneratorEntity holds the data that is saved and
    /// reloaded. All the public lists are refilled by Init and are only meaningful after it has
    /// run.
    /// </summary>
    public class MapGeneratorBehaviour : MonoBehaviour
    {
        // ENTITIES
        private MapGeneratorEntity myEntity;
        public MapGeneratorEntity MyEntity => myEntity;
        
        [Header("Layers & Nodes")]
        [SerializeField] private GameObject nodePrefab;

        /// <summary>
        /// Number of regular layers rolled in GenerateAll; the boss gets one extra layer after
        /// these, so allLayers ends up with numberOfLayers + 1 entries.
        /// </summary>
        private int numberOfLayers;

        /// <summary>
        /// Node count ranges for the first layer and for the last regular layer; middle layers use
        /// the larger of each pair, as chosen in GenerateMap.
        /// </summary>
        [SerializeField] private int minNumberNodesStarting;
        [SerializeField] private int maxNumberNodesStarting;
        [SerializeField] private int minNumberNodesPreBoss;
        [SerializeField] private int maxNumberNodesPreBoss;

        [Header("Distances")] [SerializeField] private float horizontalDistanceBetweenLayers;
        [SerializeField] private float verticalDistanceBetweenNodes;
        [SerializeField] private float minNodesRandomPositionHorizontal;
        [SerializeField] private float maxNodesRandomPositionHorizontal;
        [SerializeField] private float minNodesRandomPositionVertical;
        [SerializeField] private float maxNodesRandomPositionVertical;
        [SerializeField] private float minNodeRandomScale;
        [SerializeField] private float maxNodeRandomScale;

        [Header("Behaviours")] [HideInInspector]
        public List<GameObject> allLayers = new List<GameObject>();
        [HideInInspector] public List<RunNode> startingNodes = new List<RunNode>();
        [HideInInspector] public List<RunNode> preBossNodes = new List<RunNode>();
        /// <summary>
        /// Outer index is the layer and inner index is the node's xHeightInLayer.
        /// RemoveEmptyNodesInsideFunction renumbers xHeights so they keep matching these list
        /// positions.
        /// </summary>
        [HideInInspector] public List<List<RunNode>> allNodesPerLayer = new List<List<RunNode>>(); 
        /// <summary>
        /// Flat list in creation order, so the boss node, created last in GenerateMap, is its final
        /// element; DecideNodeTypes uses this to keep the boss from becoming an event or store.
        /// </summary>
        [HideInInspector] public List<RunNode> allNodesIndividually = new List<RunNode>();
        /// <summary>
        /// Kept in its own layer at index numberOfLayers, as the only node there.
        /// </summary>
        [HideInInspector] public RunNode bossNode;
        
        /// <summary>
        /// GameObjects of every line created by PaintPaths, one per outgoing link.
        /// </summary>
        [HideInInspector] public List<GameObject> linerenderers = new List<GameObject>();
        private RunManagerBehaviour currentRunManagerBehaviour;
        // PATHS
        [HideInInspector] public List<List<RunNode>> allPaths = new List<List<RunNode>>();
        [Header("Lists & Nodes")] 
        [SerializeField] private int maxPathAttempts;
        /// <summary>
        /// Collects the distinct xHeights of the first-layer nodes reached by paths; it grows
        /// across checks within one GeneratePaths call and is cleared at the end.
        /// </summary>
        [HideInInspector] public HashSet<int> hashSetToCheckPathsThatLeadToNDifferentNodes = new HashSet<int>();
        
        [Header("LineRenderers")] 
        [SerializeField] private LineRenderer lineRendererPref;
        
        [Header("Lines Materials")] 
        [NonSerialized][HideInInspector] public List<LineRenderer> currentPathLines = new List<LineRenderer>();
        [NonSerialized][HideInInspector] public List<LineRenderer> pastPathLines = new List<LineRenderer>();
        [NonSerialized][HideInInspector] public List<LineRenderer> nextPossibleLines = new List<LineRenderer>();
        [NonSerialized][HideInInspector] public List<LineRenderer> noAvailableLines = new List<LineRenderer>();
        public Material currentLineRendererMat;
        public Material pastLineRendererMat;
        public Material nextPossibleLineRendererMat;
        public Material noAvailableLineRendererMat;
        #region Initialization

        /// <summary>
        /// Must run before anything else in this class, since it sets the entity and run manager
        /// that node creation and painting read.
        /// </summary>
        public void Init(MapGeneratorEntity _entity, RunManagerBehaviour _runManager)
        {
            myEntity = _entity;
            currentRunManagerBehaviour = _runManager;

            // A saved map already has layers, so the scene is rebuilt from it before the act
            // settings are applied.
            if (myEntity.NodeLayersCount != 0)
            {
                InitOnlyIfMapAlreadyCreated();
            }
            
            // Tutorial runs always pass the fixed value 3 to UpdateCurrentMapSetting instead of
            // the run's current act.
            if (TemporalSingleton<MasterController>.Instance.tutorialManager?.MyEntity.isTutorialRun == true)
            {
                MyEntity.UpdateCurrentMapSetting(3);
            }
            else
            {
                MyEntity.UpdateCurrentMapSetting(currentRunManagerBehaviour.MyEntity.currentRunAct);
            }
            
            // Only a fresh map loads the act's events, rolls the whole layout and saves right
            // away, so a reload finds NodeLayersCount above zero and takes the rebuild path
            // instead.
            if (myEntity.NodeLayersCount == 0) // Si NO hay mapa ya creado
            {
                MyEntity.LoadEventsForAct(_runManager.MyEntity);
                MyEntity.UpdateEventWeights(null, currentRunManagerBehaviour);

                GenerateAll();
                TemporalSingleton<MasterController>.Instance.SaveGame();
            }
        }
        /// <summary>
        /// Recreates one GameObject per saved layer and one node per saved entity, in saved order.
        /// Each node's xHeight and layer therefore match its slot in allNodesPerLayer again.
        /// </summary>
        public void InitOnlyIfMapAlreadyCreated()
        {
            // INSTANTIATING EXISTENT NODES
            for (var currentLayer = 0; currentLayer < myEntity.NodeLayersCount; currentLayer++)
            {
                // SetLayersGameObjects also appends an empty node list, which must exist before
                // InstantiateNodesModulesAndSetInfo adds nodes to this layer index.
                var currentLayerGameObject = new GameObject();
                SetLayersGameObjects(currentLayerGameObject, currentLayer);
                
                var getNodesListFromEntity = myEntity.GetNodesLayer(currentLayer);

                for (var nodeInCurrentLayerIt = 0; nodeInCurrentLayerIt < getNodesListFromEntity.Count; nodeInCurrentLayerIt++)
                {
                    // Instantiate node in layer
                    var currentNode = Instantiate(nodePrefab, currentLayerGameObject.transform);
                    var runNodeComponent = currentNode.GetComponent<RunNode>();

                    // Passes the saved entity rather than a new one, so links, type and stored
                    // position survive the reload.
                    InstantiateNodesModulesAndSetInfo(currentNode, getNodesListFromEntity[nodeInCurrentLayerIt], currentLayer, nodeInCurrentLayerIt);
                    
                    // Restores the saved local offset and the scale that SetCombatNodesScale
                    // stored during generation.
                    currentNode.transform.localPosition = runNodeComponent.MyEntity.localPosition;
                    runNodeComponent.childModel.transform.localScale = runNodeComponent.MyEntity.localScale;
                    // World position is recomputed from the rebuilt transform because PaintPaths
                    // measures line lengths from these entity positions.
                    getNodesListFromEntity[nodeInCurrentLayerIt].position = currentNode.transform.position;
                    
                    // Saved layers include the boss layer, so the second-to-last index holds the
                    // pre-boss nodes and the last index holds the boss.
                    if (currentLayer == 0)
                    {
                        startingNodes.Add(runNodeComponent);
                    }
                    else if (currentLayer == myEntity.NodeLayersCount - 2)
                    {
                        preBossNodes.Add(runNodeComponent);
                    }
                    else if (currentLayer == myEntity.NodeLayersCount - 1)
                    {
                        bossNode = runNodeComponent;
                    }
                }
            }
            // Reload does not regenerate anything: it only redraws lines, applies node materials
            // and places the clouds from the saved cloud types.
            PaintPaths();
            TemporalMaterials();
            InstantiateSpaceClouds();
        }
        /// <summary>
        /// Each step depends on the previous one. Paths must exist before links are built, links
        /// must be final before lines are drawn, and types must be decided before they are saved
        /// and shown.
        /// </summary>
        public void GenerateAll()
        {
            //Set how many layers are we creating
            numberOfLayers = Random.Range(MyEntity.currentSettingsAct.minNumberOfLayers, MyEntity.currentSettingsAct.maxNumberOfLayers + 1);
           
            GenerateMap();
            GeneratePaths();
            // Links come only from the generated paths, so any node that no path visited is left
            // with none and is deleted by RemoveEmptyNodes.
            SetUpConnections();
            RemoveCrossConnections();
            RemoveEmptyNodes();
            PaintPaths();
            DecideNodeTypes();
            SaveAllRunNodeEntities(); // Function name says all - it only checks the current connections, not the paths
            // Runs after DecideNodeTypes so each node shows the material of its final type.
            TemporalMaterials();
            
            // Cloud types are stored in the entity first, and the same InstantiateSpaceClouds used
            // on reload then places them from that data.
            SetSpaceCloudsPositions();
            InstantiateSpaceClouds();
        }
        #endregion
        
        #region Generating Map and Paths

        /// <summary>
        /// Clouds go on every third layer, starting at layer 0.
        /// </summary>
        private int distanceBetweenSpaceClouds = 3;

        /// <summary>
        /// Creates a map of nodes divided in layers that start vertically from left to right
        /// </summary>
        public void GenerateMap()
        {
            //Generate all the MAP's individual layers (vertical)
            for (var i = 0; i < numberOfLayers; i++)
            {
                float minNodesInLayer, maxNodesInLayer;

                // Asignamos la cantidad mínima y máxima de nodos según la layer en concreto
                // para hacer un número random con estos mínimos y máximos
                if (i == 0) // Primera Layer
                {
                    minNodesInLayer = minNumberNodesStarting;
                    maxNodesInLayer = maxNumberNodesStarting;
                }
                else if (i == (numberOfLayers - 1)) // Última layer (la del boss)
                {
                    minNodesInLayer = minNumberNodesPreBoss;
                    maxNodesInLayer = maxNumberNodesPreBoss;
                }
                else
                {
                    // Middle layers take the larger bound of the first-layer and pre-boss
                    // settings, separately for min and max.
                    minNodesInLayer = Mathf.Max(minNumberNodesStarting, minNumberNodesPreBoss);
                    maxNodesInLayer = Mathf.Max(maxNumberNodesStarting, maxNumberNodesPreBoss);
                }

                // Uses the float overload and truncates to int, so a min of 2 and a max of 4
                // yields 2 or 3, and 4 only when the roll lands exactly on the max.
                var nodesInLayer = (int) Random.Range(minNodesInLayer, maxNodesInLayer);

                // Create new layer
                var currentLayer = new GameObject();
                SetLayersGameObjects(currentLayer, i);
                
                // Used to center nodes vertically in each layer
                var verticalNodeOffset =
                    (verticalDistanceBetweenNodes * (nodesInLayer - 1) + Mathf.Abs(maxNodesRandomPositionVertical) +
                     Mathf.Abs(minNodesRandomPositionVertical)) / 2;

                // The offset is half the layer's total spread. With spacing 2, 4 nodes and a
                // vertical jitter of -0.5 to 0.5 it is (2*3 + 0.5 + 0.5)/2 = 3.5, so the slots sit
                // at -3.5, -1.5, 0.5 and 2.5 before jitter.
                for (var j = 0; j < nodesInLayer; j++)
                {
                    // Create node as child of current layer and set IDs
                    var currentNode = InstantiateNode(currentLayer, i, j, verticalNodeOffset, false);
                    
                    // Añadimos la refencia a la lista de Nodos en la primera y última layer y al puntero al nodo del boss
                    if (i == 0)
                    {
                        startingNodes.Add(currentNode);
                    }
                    else if (i == numberOfLayers - 1)
                    {
                        preBossNodes.Add(currentNode);
                    }
                }
            }

            // Generate boss node at the end of the map
            var lastLayer = new GameObject();
            // The boss layer is placed one spacing beyond the last regular layer, at index
            // numberOfLayers.
            SetLayersGameObjects(lastLayer, numberOfLayers);

            // A fixed offset of 10 with slot 0 puts the boss near y = -10 plus jitter, and the
            // true flag marks its combat type as the boss.
            bossNode = InstantiateNode(lastLayer, numberOfLayers, 0, 10, true);
        }

        /// <summary>
        /// Instantiates a combat node in the given layer with a random offset around its slot
        /// </summary>
        private RunNode InstantiateNode(GameObject _currentLayer, int _layer, int _nodePosInLayer, float _verticalNodeOffset, bool _isBossNode)
        {
            var currentNode = Instantiate(nodePrefab, _currentLayer.transform);
            // A fresh RunNodeEntity is created here, and the node is registered in
            // allNodesIndividually and allNodesPerLayer before it is positioned.
            InstantiateNodesModulesAndSetInfo(currentNode, new RunNodeEntity(), _layer, _nodePosInLayer);

            var randomHorizontalOffset = Random.Range(minNodesRandomPositionHorizontal, maxNodesRandomPositionHorizontal);
            var randomVerticalOffset = Random.Range(minNodesRandomPositionVertical, maxNodesRandomPositionVertical);
            // The horizontal value is pure jitter around the layer's x. The vertical value is the
            // slot height plus jitter minus the centering offset.
            var nodeLocalPosition = new Vector3(randomHorizontalOffset, _nodePosInLayer * verticalDistanceBetweenNodes + randomVerticalOffset - _verticalNodeOffset, 0);
            currentNode.transform.localPosition = nodeLocalPosition;

            var runNodeComponent = currentNode.GetComponent<RunNode>();
            runNodeComponent.MyEntity.localPosition = nodeLocalPosition;
            // Read after localPosition is set, so it is the final world position that PaintPaths
            // and the save use.
            runNodeComponent.MyEntity.position = currentNode.transform.position;
            runNodeComponent.MyEntity.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, _isBossNode));
            return runNodeComponent;
        }

        /// <summary>
        /// Places the layer under the map and registers it in the layer lists
        /// </summary>
        public void SetLayersGameObjects(GameObject _currentLayer, int _currentLayerIndex)
        {
            // The layer's x is its index times the layer spacing, for example index 3 with spacing
            // 12 gives x = 36.
            _currentLayer.transform.parent = gameObject.transform;
            _currentLayer.transform.localPosition = new Vector3(_currentLayerIndex * horizontalDistanceBetweenLayers, 0, 0);
            allLayers.Add(_currentLayer);
            // Keeps allNodesPerLayer in step with allLayers, so callers must create layers in
            // index order for node layer indices to match.
            allNodesPerLayer.Add(new List<RunNode>());
            _currentLayer.name = "Layer " + _currentLayerIndex;
        }

        /// <summary>
        /// Initializes the node with its entity, sets its IDs and adds it to the lists
        /// </summary>
        public void InstantiateNodesModulesAndSetInfo(GameObject currentNode, RunNodeEntity _entity, int i, int j)
        {
            var runNodeComponent = currentNode.GetComponent<RunNode>();
            runNodeComponent.Init(_entity);
            runNodeComponent.myRunManager = currentRunManagerBehaviour;
            currentNode.name = "xHeightinLayer " + j + " &  yLayer " + i;
            // j is the slot in the layer and i the layer index. These must equal the node's
            // position in allNodesPerLayer, because AddNodeToLists below appends it at the end of
            // that layer's list.
            runNodeComponent.MyEntity.xHeightInLayer = j;
            runNodeComponent.MyEntity.yLayerInMap = i;
            AddNodeToLists(runNodeComponent, i);
        }
        
        /// <summary>
        /// Creates a path for each node connected to the boss and tries to create another path until there are at least n different starting nodes
        /// or when maxAttempts is reached
        /// </summary>
        public void GeneratePaths()
        {
            //Tries to create a path for every node that forms part of the last node layer
            var attempts = 0;
            // One path is guaranteed per pre-boss node, and each is also counted against
            // maxPathAttempts.
            foreach (var currentNode in preBossNodes)
            {
                var path = Path(currentNode);
                // The boss is prepended, so every path reads boss, pre-boss node, and so on back
                // to a first-layer node.
                path.Insert(0, bossNode);
                allPaths.Add(new List<RunNode>(path));
                attempts++;
            }

            //Until there are at least n paths that start at a different point or when a maximum number of attempts are reached we keep trying
            while (!PathsLeadToAtLeastNDifferentPoints(allPaths, startingNodes.Count) && attempts < maxPathAttempts)
            {
                // Extra paths start from a random pre-boss node until the distinct first-layer
                // endpoints reach startingNodes.Count or the attempt cap. With 3 pre-boss nodes
                // and a cap of 10, at most 7 extra paths are tried.
                var randomNode = preBossNodes[Random.Range(0, preBossNodes.Count)];
                var pathFromRandomNode = Path(randomNode);
                pathFromRandomNode.Insert(0, bossNode);
                allPaths.Add(pathFromRandomNode);           
                attempts++;
            }
            // Cleared so the next use of the set starts from an empty set.
            hashSetToCheckPathsThatLeadToNDifferentNodes.Clear();
        }

        /// <summary>
        /// Creates a list of n nodes (plus the boss at the beginning) where each node is the parent of the previous one
        /// </summary>
        private List<RunNode> Path(RunNode _initialNode)
        {
	        // Walks one layer down per step, choosing among nodes in the previous layer whose slot
	        // is near the current node's xHeight, until it reaches layer 0.
	        List<RunNode> path = new List<RunNode>();
	        path.Add(_initialNode);
	        
	        // We keep adding nodes to the path until we reach the first layer
	        List<RunNode> listNodesToChooseFrom = new List<RunNode>();
	        while (path.Last().MyEntity.yLayerInMap != 0)
	        {
	            var checkedNode = path.Last();
                // Candidates for a previous layer of size C and current height x are slot x when x
                // < C, slot x+1 when it exists, and slot x-1 when x >= 1. Heights beyond the
                // previous layer fall back to its last slot. For C = 3, x = 1 gives slots 1, 2 and
                // 0; x = 3 gives only slot 2; x = 5 adds slot 2 twice.
                listNodesToChooseFrom.Clear();

                // First, we check if the checkedNode is different than the last in its layer
                if (checkedNode.MyEntity.xHeightInLayer < allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count)
                    listNodesToChooseFrom.Add(allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1][checkedNode.MyEntity.xHeightInLayer]);

                // To know if the checkedNode's xHeight is NOT the last of the layer
                if (checkedNode.MyEntity.xHeightInLayer + 1 < allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count)
                {
                    listNodesToChooseFrom.Add(allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1][checkedNode.MyEntity.xHeightInLayer + 1]);
                }
                // To know if the checkedNode's xHeight IS the last of the layer
                else if (checkedNode.MyEntity.xHeightInLayer > allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count)
                {
                    listNodesToChooseFrom.Add(allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1][allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count - 1]);
                }
                // Second, we check if the checkedNode's xHeight is in the previous layer's end
                if (checkedNode.MyEntity.xHeightInLayer <= allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count)
                {
                    if (checkedNode.MyEntity.xHeightInLayer - 1 >= 0)
                        listNodesToChooseFrom.Add(allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1][checkedNode.MyEntity.xHeightInLayer - 1]);
                }
                // Adding the last Node in the layer
                else
                {
                    listNodesToChooseFrom.Add(allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1][allNodesPerLayer[checkedNode.MyEntity.yLayerInMap - 1].Count - 1]);
                }
                // Picks uniformly among the candidates, so a slot listed twice is twice as likely.
                path.Add(listNodesToChooseFrom[Random.Range(0, listNodesToChooseFrom.Count)]);
            }
	        return path;
        }
        
        /// <summary>
        /// Returns true if the paths generated reach at least n different nodes in the first layer
        /// </summary>
        private bool PathsLeadToAtLeastNDifferentPoints(IEnumerable<List<RunNode>> paths, int n)
        {
            // Reads the last node of each path in allPaths, the first-layer endpoint, and records
            // its height; the set only grows, so repeated calls just add new heights.
            foreach (var path in allPaths)
            {
                // Heights are compared rather than nodes, which works because first-layer nodes
                // have distinct heights at this stage.
                hashSetToCheckPathsThatLeadToNDifferentNodes.Add(path[path.Count - 1].MyEntity.xHeightInLayer);
            }

            return hashSetToCheckPathsThatLeadToNDifferentNodes.Count >= n;
        }
        #endregion

        #region Paint Paths
        /// <summary>
        /// Renders the paths created
        /// </summary>
        public void PaintPaths()
        {
            for (var i = 0; i < allNodesIndividually.Count; i++)
            {
                var nodeToCheck = allNodesIndividually[i];
                
                // For every connection that node has
                for (var connectionIt = 0; connectionIt < nodeToCheck.MyEntity.outgoing.Count; connectionIt++)
                {
                    // We instantiate one pref
                    var lineRenderer = Instantiate(lineRendererPref, nodeToCheck.transform);
                    // Each line is a child of its source node and starts at the node's own origin.
                    lineRenderer.transform.localPosition = Vector3.zero;
                    
                    // Lines are appended in the same order as outgoing, so lineRendererList[i]
                    // draws the link to outgoing[i]; PaintLines relies on this pairing.
                    nodeToCheck.lineRendererList.Add(lineRenderer);
                    
                    // The end point is the offset from this node to its target, taken from the
                    // entity positions set at creation or on reload.
                    var distance = nodeToCheck.MyEntity.outgoing[connectionIt].position - nodeToCheck.MyEntity.position;
                    
                    lineRenderer.positionCount = 2;
                         
                    lineRenderer.SetPosition(0, Vector3.zero);
                    lineRenderer.SetPosition(1, distance);
                    
                    linerenderers.Add(lineRenderer.gameObject);
                    // Every line is registered as both no-available and current, so painting with
                    // no start node leaves all lines in the current style.
                    noAvailableLines.Add(lineRenderer);
                    
                    currentPathLines.Add(lineRenderer);
                }
            }
            
            // With null no traversal happens, so currentPathLines still holds every line drawn
            // above.
            PaintLines(null);
        }
        
        public void PaintLines(RunNode firstRunNode)
        {
	        // Set to not available all lines
	        for (var noAvailableLineIt = 0; noAvailableLineIt < noAvailableLines.Count; noAvailableLineIt++)
	        {
		        // Resets every line to the no-available style before the other groups are applied
		        // over it.
		        ApplyAs_NoAvailable(noAvailableLines[noAvailableLineIt]);
	        }
	        
            // A start node narrows currentPathLines to the lines reachable from that node by
            // following outgoing links.
            if (firstRunNode != null)
            {
                var nodesToGetTheirLinesCheckedList = new List<RunNode>();
                // Tracks the GUIDs of queued nodes, so a node reached by several links is expanded
                // only once even though every link to it is marked.
                var things = new HashSet<Guid>();

                currentPathLines.Clear();

                nodesToGetTheirLinesCheckedList.Add(firstRunNode);
                
                while (nodesToGetTheirLinesCheckedList.Count > 0)
                {
	                // Breadth-first: expands the node at the head of the list, adds each of its
	                // lines by matching index, and queues targets not seen before.
	                for (var i = 0; i < nodesToGetTheirLinesCheckedList[0].MyEntity.outgoing.Count; i++)
	                {
		                var nextNodeInPath = GetRunNodeBehaviourFromEntity(nodesToGetTheirLinesCheckedList[0].MyEntity.outgoing[i]);
		                currentPathLines.Add(nodesToGetTheirLinesCheckedList[0].lineRendererList[i]);

						// Bool check to see if not inside already
        				if (!things.Contains(nextNodeInPath.MyEntity.RunNodeGuid))
        				{
							nodesToGetTheirLinesCheckedList.Add(nextNodeInPath);
							things.Add(nextNodeInPath.MyEntity.RunNodeGuid);
        				}
	                }

					nodesToGetTheirLinesCheckedList.RemoveAt(0);
                }
            }

            for (var i = 0; i < currentPathLines.Count; i++)
            {
	            ApplyAs_Current(currentPathLines[i]);
            }

            // Restyles whatever nextPossibleLines holds, over the current style.
            for (var i = 0; i < nextPossibleLines.Count; i++)
            {
	            ApplyAs_NextPossible(nextPossibleLines[i]);
            }

            // Copied to a list so the selected nodes can be read by index in pairs.
            var nodesSelectedDuringAct = new List<RunNodeEntity>(currentRunManagerBehaviour.MyEntity.nodesSelectedDuringAct.ToList());
            
            for (var i = 0; i < nodesSelectedDuringAct.Count; i++)
            {
	            if (i + 1 < nodesSelectedDuringAct.Count)
	            {
		            var currentNode = nodesSelectedDuringAct[i];
		            for (int j = 0; j < currentNode.outgoing.Count; j++)
		            {
			            var outgoingElement = currentNode.outgoing[j];
			            // For each pair of consecutive selected nodes, finds the outgoing slot
			            // that leads to the next one and takes the line at that slot. A node
			            // selected last has no following node and adds no line.
			            if (outgoingElement == nodesSelectedDuringAct[i + 1])
			            {
				            pastPathLines.Add(GetRunNodeBehaviourFromEntity(currentNode).lineRendererList[j]);
				            break;
			            }
		            }
	            }
            }

            // Applied last, so lines already travelled keep the past style even if they are also
            // in another group.
            for (var i = 0; i < pastPathLines.Count; i++)
            {
	            ApplyAs_PastLine(pastPathLines[i]);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyAs_PastLine(LineRenderer lineRenderer)
        {
	        lineRenderer.material = pastLineRendererMat;
	        lineRenderer.startWidth = 1;
            lineRenderer.endWidth = 1;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyAs_NextPossible(LineRenderer lineRenderer)
        {
	        lineRenderer.material = nextPossibleLineRendererMat;
	        lineRenderer.startWidth = 4;
            lineRenderer.endWidth = 4;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyAs_NoAvailable(LineRenderer lineRenderer)
        {
	        lineRenderer.material = noAvailableLineRendererMat;
	        lineRenderer.startWidth = 1.5f;
            lineRenderer.endWidth = 1.5f;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyAs_Current(LineRenderer lineRenderer)
        {
	        lineRenderer.material = currentLineRendererMat;
	        lineRenderer.startWidth = 0.5f;
            lineRenderer.endWidth = 0.5f;
        }
        
        public void PaintPathsFromShipAtTheBeginning()
        {
            for (var i = 0; i < allNodesPerLayer[0].Count; i++)
            {
                var firstNode = allNodesPerLayer[0][i];
                
                // One line from the ship to each first-layer node, created as a child of the ship
                // so it starts at the ship's origin.
                var lineRenderer = Instantiate(lineRendererPref, currentRunManagerBehaviour.instantiated_spaceShip.transform);
                lineRenderer.transform.localPosition = Vector3.zero;

                var distance = firstNode.transform.position - currentRunManagerBehaviour.instantiated_spaceShip.transform.position;

                lineRenderer.positionCount = 2;
            
                lineRenderer.SetPosition(0, Vector3.zero);
                lineRenderer.SetPosition(1, distance);
                
                ApplyAs_NextPossible(lineRenderer);
                // Reparenting through the parent property keeps the world position, so the line
                // stays where it was drawn but no longer moves with the ship.
                lineRenderer.transform.parent = currentRunManagerBehaviour.transform;
            }
        }
        #endregion

        #region Set Up Connections
        /// <summary>
        /// If there is a path that goes from node1 to node2, it adds it to the incoming and outgoing lists of their corresponding nodes
        /// </summary>
        public void SetUpConnections()
        {
            // Paths run from the boss downward, so for each node the previous element is one layer
            // up and the next is one layer down. Outgoing links always point toward the boss.
            foreach (var list in allPaths)
            {
                for (var j = 0; j < list.Count; j++)
                {
                    // Every consecutive pair is handled twice, once from each end, with the same
                    // direction each time.
                    if (j > 0)
                    {
                        var node0 = list[j - 1];
                        node0.AddIncoming(list[j].MyEntity);
                        list[j].AddOutgoing(node0.MyEntity);
                    }

                    if (j < list.Count - 1)
                    {
                        var node1 = list[j + 1];
                        node1.AddOutgoing(list[j].MyEntity);
                        list[j].AddIncoming(node1.MyEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Removes cross connections between nodes
        /// </summary>
        public void RemoveCrossConnections()
        {
            // For every node at (y, x), it looks at its right neighbour (y, x+1) and, in the next
            // layer, top (y+1, x) and top-right (y+1, x+1). Nodes without links are skipped at
            // each level.
            for (var y = 0; y < allNodesPerLayer.Count; y++)
            {
                for (var x = 0; x < allNodesPerLayer[y].Count; x++)
                {
                    var currentNode = allNodesPerLayer[y][x];

                    //Make a new if for every node with its nodes to the right, top right, and top
                    
                    //If current node doesn't have any connection, we skip the loop iteration
                    if (currentNode.HasNoConnections())
                        continue;

                    //If the current node isn't the last of the layer and its right neighbor has at least one connection
                    if (x != allNodesPerLayer[y].Count - 1 && !allNodesPerLayer[y][x + 1].HasNoConnections())
                    {
                        var rightNeighborNode = allNodesPerLayer[y][x + 1];

                        //If the current node isn't in the last layer and its top neighbor has at least one connection
                        if (y != allNodesPerLayer.Count - 1 && x < allNodesPerLayer[y + 1].Count && !allNodesPerLayer[y + 1][x].HasNoConnections())
                        {
                            // The bounds checks guard the next layer being shorter than this one
                            // and stop at the last layer, which has no layer above it.
                            var topNeighbourNode = allNodesPerLayer[y + 1][x];

                            //If the current node isn't in the last layer and its top right neighbor has at least one connection
                            if (y != allNodesPerLayer.Count - 1 && (x + 1) < allNodesPerLayer[y + 1].Count && !allNodesPerLayer[y + 1][x + 1].HasNoConnections())
                            {
                                // The two diagonal links current to top-right and right to top
                                // would cross, so the straight links current to top and right to
                                // top-right are added first.
                                var topRightNeighbourNode = allNodesPerLayer[y + 1][x + 1];
                                
                                //All 3 neighbours' have at least one connection
                                //If the current node has to the neighbour to the top right and the node next to that has a connection to the neighbour to the right
                                // ---> We remove at least one connection
                                if (currentNode.MyEntity.outgoing.Any(node => node.Equals(topRightNeighbourNode.MyEntity)) && 
                                    rightNeighborNode.MyEntity.outgoing.Any(node =>  node.Equals(topNeighbourNode.MyEntity)))
                                {
                                    currentNode.AddOutgoing(topNeighbourNode.MyEntity);
                                    topNeighbourNode.AddIncoming(currentNode.MyEntity);
                                    rightNeighborNode.AddOutgoing(topRightNeighbourNode.MyEntity);
                                    topRightNeighbourNode.AddIncoming(rightNeighborNode.MyEntity);

                                    // Random.Range(0f, 1f) includes both ends. For example, 0.1
                                    // removes both diagonals, 0.45 removes only current to
                                    // top-right, and 0.8 removes only right to top. In each case
                                    // the straight links just added keep both lower nodes
                                    // connected.
                                    var randomChance = Random.Range(0f, 1f);
                                    
                                    //20% chance of removing the 2 diagonal lines
                                    if (randomChance < 0.2f)
                                    {
                                        currentNode.RemoveOutgoing(topRightNeighbourNode.MyEntity);
                                        topRightNeighbourNode.RemoveIncoming(currentNode.MyEntity);
                                        rightNeighborNode.RemoveOutgoing(topNeighbourNode.MyEntity);
                                        topNeighbourNode.RemoveIncoming(rightNeighborNode.MyEntity);
                                    }
                                    //40% chance of removing the topRight node incoming and outgoing
                                    else if (randomChance < 0.6f)
                                    {
                                        currentNode.RemoveOutgoing(topRightNeighbourNode.MyEntity);
                                        topRightNeighbourNode.RemoveIncoming(currentNode.MyEntity);
                                    }
                                    //40% chance of removing the top node incoming and outgoing
                                    else
                                    {
                                        rightNeighborNode.RemoveOutgoing(topNeighbourNode.MyEntity);
                                        topNeighbourNode.RemoveIncoming(rightNeighborNode.MyEntity);
                                    }   
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes nodes in the map that don't have any connections
        /// </summary>
        public void RemoveEmptyNodes()
        {
            // Stops before the last layer, so the boss, which has no outgoing links, is never
            // removed.
            for (var y = 0; y < allNodesPerLayer.Count - 1; y++)
            {
                for (var x = 0; x < allNodesPerLayer[y].Count; x ++)
                {
                    if (allNodesPerLayer[y][x].MyEntity.incoming.Count == 0 || allNodesPerLayer[y][x].MyEntity.outgoing.Count == 0)
                    {
                        // First-layer nodes only ever receive outgoing links from
                        // SetUpConnections, so they are judged by outgoing alone, while other
                        // layers need both directions.
                        if (y == 0)
                        {
                            if (allNodesPerLayer[y][x].MyEntity.outgoing.Count == 0)
                            {
                                var runNodeToRemove = allNodesPerLayer[y][x];
                                RemoveEmptyNodesInsideFunction(runNodeToRemove, y);
                                // Removal shifts later nodes down one slot, so x is stepped back
                                // to recheck the node that moved into this position.
                                x--;
                            }
                        }
                        else
                        {
                            var runNodeToRemove = allNodesPerLayer[y][x];
                            RemoveEmptyNodesInsideFunction(runNodeToRemove, y);
                            x--;
                        }
                    }
                }
            }
        }

        private void RemoveEmptyNodesInsideFunction(RunNode nodeToRemove, int i)
        {
            // Remove the link between the node that will be removed and its outgoing nodes
            for (var j = 0; j < nodeToRemove.MyEntity.outgoing.Count; j++)
            {
                // Unlinks the node from both sides so no neighbour keeps a reference to the
                // destroyed node's entity.
                nodeToRemove.MyEntity.outgoing[j].incoming.Remove(nodeToRemove.MyEntity);
            }
            
            // Remove the link between the node that will be removed and its incoming nodes
            for (var j = 0; j < nodeToRemove.MyEntity.incoming.Count; j++)
            {
                nodeToRemove.MyEntity.incoming[j].outgoing.Remove(nodeToRemove.MyEntity);
            }
            
            // Actualizing X height
            for (var j = 0; j < allNodesPerLayer[i].Count; j++)
            {
                //If the current node in the list has a bigger x
                if (allNodesPerLayer[i][j].MyEntity.xHeightInLayer > nodeToRemove.MyEntity.xHeightInLayer)
                {
                    // Lowers the height of every later node in the layer so heights keep matching
                    // list positions after the removal. For example, removing height 1 from
                    // heights 0, 1, 2, 3 turns 2 and 3 into 1 and 2.
                    allNodesPerLayer[i][j].MyEntity.xHeightInLayer--;
                    allNodesPerLayer[i][j].name = "xHeightinLayer " + j + " &  yLayer " + i;
                }
            } 

            // Calls to the second function
            RemoveNodeFromLists(nodeToRemove, i);
            // Destroy is deferred until the end of the frame, but the node is already out of every
            // list, so nothing here reaches it again.
            Destroy(nodeToRemove.gameObject);
        }
        #endregion

        #region Decide Node Types
        
        public RunNode GetRunNodeBehaviourFromEntity(RunNodeEntity runNodeEntity)
        {
	        if (runNodeEntity != null)
	        {
		        try
		        { 
			        // Relies on the layer and height of an entity matching its slot in
			        // allNodesPerLayer.
			        return allNodesPerLayer[runNodeEntity.yLayerInMap][runNodeEntity.xHeightInLayer]; 
		        }
		        catch
		        {
			        // An out-of-range height or layer is logged and the method returns null
			        // instead of throwing.
			        Debug.LogError("Y layer " + runNodeEntity.yLayerInMap + " X height " + runNodeEntity.xHeightInLayer);
		        }	
	        }
            return null;
        }
        
        /// <summary>
        /// Desides the node types in the Map
        /// It sets a given % of nodes to specified types
        /// </summary>
        public void DecideNodeTypes()
        {
	        int totalNodesSelected = allNodesIndividually.Count();
	        // Math.Round serves to get rid of the decimals
	        int totalEvents = Mathf.RoundToInt(totalNodesSelected * MyEntity.currentSettingsAct.eventNodePercentaje / 100);
	        int totalStores = Mathf.RoundToInt(totalNodesSelected * MyEntity.currentSettingsAct.storeNodePercentaje / 100);
            
	        if(totalEvents == 0) {totalEvents = 1;}
	        if(totalStores == 0) {totalStores = 1;}
	        
            int currentLayerSelected = 0;
            int layerDistanceDecided = MyEntity.currentSettingsAct.soonestLayerEventNode;

            RunNode nodeChosen = null;
            bool stop;
            int tries;

            // Starting at soonestLayerEventNode, adds a random step in the inclusive min to max
            // range and keeps each sum below the layer count. With start 1, steps of 2 to 3 and 10
            // layers, sums 3, 6, 8 are kept and 11 ends the loop; the start layer itself is never
            // added.
            List<int> listOfLayersAllowedForEvents = new List<int>();
            List<RunNodeEntity> eventNodesList = new List<RunNodeEntity>();
            // From the first available layer to the second to last
            while (layerDistanceDecided < allLayers.Count)
            {
                currentLayerSelected = Random.Range(MyEntity.currentSettingsAct.minDistanceLayerEventNode, MyEntity.currentSettingsAct.maxDistanceLayerEventNode + 1);
                layerDistanceDecided += currentLayerSelected;

                if (layerDistanceDecided < allLayers.Count)
                {
                    listOfLayersAllowedForEvents.Add(layerDistanceDecided);
                }
            }

            var iteratorOverTheLayersThatCanHaveEvents = 0;
            List<int> listOfLayerSelectedStore = new List<int>();
            
            // Loop that we repeat EventNodeCount times to have an event in every one of them
            for (var i = 0; i < totalEvents && listOfLayersAllowedForEvents.Count > 0; i++)
            {
                // Events cycle through the allowed layers in order, so 5 events over layers 3, 6,
                // 8 target 3, 6, 8, 3, 6.
                stop = false;
                tries = 0;
                
                // Avoid crash if the list we choosing from has less elements than it should
                if (allNodesPerLayer.Count > listOfLayersAllowedForEvents[iteratorOverTheLayersThatCanHaveEvents])
                {
                    // Up to 21 random picks in the target layer. Only a combat node other than the
                    // boss is converted, so a layer with no eligible node gets no event on this
                    // turn.
                    while (!stop && tries <= 20)
                    {
                        nodeChosen = allNodesPerLayer[listOfLayersAllowedForEvents[iteratorOverTheLayersThatCanHaveEvents]][Random.Range(0, allNodesPerLayer[listOfLayersAllowedForEvents[iteratorOverTheLayersThatCanHaveEvents]].Count)].GetComponent<RunNode>();
                        
                        if (nodeChosen != null && nodeChosen != allNodesIndividually[allNodesIndividually.Count - 1] && 
                            nodeChosen.MyEntity.myRunNodeType is RunNodeTypeCombat)
                        {
                            stop = true;
                            nodeChosen.MyEntity.SetNodeType(new RunNodeTypeEvent());
                            eventNodesList.Add(nodeChosen.MyEntity);
                        }
                        tries++;
                    }
                }
                // Wraps back to the first allowed layer after the last one.
                iteratorOverTheLayersThatCanHaveEvents++;
                if (iteratorOverTheLayersThatCanHaveEvents >= listOfLayersAllowedForEvents.Count)
                    iteratorOverTheLayersThatCanHaveEvents = 0;
            }

            currentLayerSelected = 0;
            layerDistanceDecided = MyEntity.currentSettingsAct.soonestLayerStoreNode;
            nodeChosen = null;
            stop = false;
            tries = 0;
            
            List<int> allLayersPossible = new List<int>();
            List<RunNodeEntity> storeNodesList = new List<RunNodeEntity>();

            // Same stepping as for events, but with the store settings and start layer.
            while (layerDistanceDecided < allLayers.Count)
            {
                currentLayerSelected = Random.Range(MyEntity.currentSettingsAct.minDistanceLayerStoreNode, MyEntity.currentSettingsAct.maxDistanceLayerStoreNode + 1);

                layerDistanceDecided += currentLayerSelected;

                if (layerDistanceDecided < allLayers.Count)
                {
                    allLayersPossible.Add(layerDistanceDecided);
                }
            }

            iteratorOverTheLayersThatCanHaveEvents = 0;
            
            // Loop that we repeat StoreNodeCount times to have an event in every one of them
            for (var i = 0; i < totalStores; i++)
            {
                stop = false;
                tries = 0;
                // Store picking repeats the event procedure, including the 21 tries and the layer
                // cycling.
                while (!stop && tries <= 20)
                {
                    // Avoid crash if the list we choosing from has less elements than it should
                    if (allNodesPerLayer.Count > allLayersPossible[iteratorOverTheLayersThatCanHaveEvents])
                    {
                        nodeChosen = allNodesPerLayer[allLayersPossible[iteratorOverTheLayersThatCanHaveEvents]][Random.Range(0, allNodesPerLayer[allLayersPossible[iteratorOverTheLayersThatCanHaveEvents]].Count)].GetComponent<RunNode>();
                        
                        if (nodeChosen != null && nodeChosen != allNodesIndividually[allNodesIndividually.Count - 1] && 
                            nodeChosen.MyEntity.myRunNodeType is RunNodeTypeCombat)
                        {
                            stop = true;
                            nodeChosen.MyEntity.SetNodeType(new RunNodeTypeStore(currentRunManagerBehaviour.MyEntity));
                            storeNodesList.Add(nodeChosen.MyEntity);
                        }
                    }
                    tries++;
                }
                iteratorOverTheLayersThatCanHaveEvents++;
                if (iteratorOverTheLayersThatCanHaveEvents >= allLayersPossible.Count)
                    iteratorOverTheLayersThatCanHaveEvents = 0;
            }
            // The two passes below look along outgoing links for a special node directly after
            // another and turn one of them back into combat.
            RunNodeEntity nodeToDeal = null, rightNode, topRightNode;

            // The index checks at the top of the loop stop it when removals have shrunk the list
            // below i.
            for (var i = 0; i < eventNodesList.Count; i++)
            {
                if (i >= eventNodesList.Count || i < 0)
                    break;

                if (eventNodesList[i] != null)
                {
                    nodeToDeal = eventNodesList[i];
                    for (var j = 0; j < nodeToDeal.outgoing.Count; j++)
                    {
                        rightNode = nodeToDeal.outgoing[j];
                        
                        // Only non-combat neighbours matter. An event followed by an event loses
                        // one of the two on a coin flip, and i is stepped back so the shifted list
                        // is rechecked.
                        if (!(rightNode.myRunNodeType is RunNodeTypeCombat))
                        {
                            if (rightNode.myRunNodeType is RunNodeTypeEvent)
                            {
                                if (Random.Range(0, 2) > 0)
                                {
                                    nodeToDeal.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    eventNodesList.Remove(nodeToDeal);
                                }
                                else
                                {
                                    rightNode.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    eventNodesList.Remove(rightNode);
                                }
                                i--;
                            }
                            else
                            {
                                // When the next node is a store, every non-combat node right after
                                // that store becomes combat and leaves its list; i is stepped back
                                // only when an event was removed.
                                for (var k = 0; k < rightNode.outgoing.Count; k++)
                                {
                                    topRightNode = rightNode.outgoing[k];
                                    if (!(topRightNode.myRunNodeType is RunNodeTypeCombat))
                                    {
                                        if (topRightNode.myRunNodeType is RunNodeTypeEvent)
                                        {
                                            eventNodesList.Remove(topRightNode);
                                            i--;
                                        }
                                        else
                                        {
                                            storeNodesList.Remove(topRightNode);                                            
                                        }
                                        topRightNode.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Mirror of the event pass: a store followed by a store loses one on a coin flip, and
            // non-combat nodes right after an event that follows a store are made combat.
            for (var i = 0; i < storeNodesList.Count; i++)
            {
                if (i >= storeNodesList.Count || i < 0)
                    break;
                
                if (storeNodesList[i] != null)
                {
                    nodeToDeal = storeNodesList[i];
                    for(var j = 0; j < nodeToDeal.outgoing.Count; j++)
                    {
                        rightNode = nodeToDeal.outgoing[j];
                        if (!(rightNode.myRunNodeType is RunNodeTypeCombat))
                        {
                            if (rightNode.myRunNodeType is RunNodeTypeStore)
                            {
                                if (Random.Range(0, 2) > 0)
                                {
                                    nodeToDeal.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    storeNodesList.Remove(nodeToDeal);
                                }
                                else
                                {
                                    rightNode.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    storeNodesList.Remove(rightNode);
                                }
                                i--;
                            }
                            else
                            {
                                for(var k = 0; k < rightNode.outgoing.Count; k++)
                                {
                                    topRightNode = rightNode.outgoing[k];
                                    if (!(topRightNode.myRunNodeType is RunNodeTypeCombat))
                                    {
                                        if (topRightNode.myRunNodeType is RunNodeTypeStore)
                                        {
                                            storeNodesList.Remove(topRightNode);
                                            i--;
                                        }
                                        else
                                            eventNodesList.Remove(topRightNode);
                                        
                                        topRightNode.SetNodeType(new RunNodeTypeCombat(currentRunManagerBehaviour.MyEntity, false));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // Runs after the final types are known, so only nodes that stayed combat are rescaled.
            SetCombatNodesScale();
        }

        private void SetCombatNodesScale()
        {
            for (int i = 0; i < allNodesIndividually.Count; i++)
            {
                if (allNodesIndividually[i].MyEntity.myRunNodeType is RunNodeTypeCombat)
                {
                    // Only combat nodes get a random scale, but every node records its scale below
                    // so a reload restores it.
                    var randomScaleMultiplier = Random.Range(minNodeRandomScale, maxNodeRandomScale);
                    allNodesIndividually[i].childModel.transform.localScale *= randomScaleMultiplier;
                }
                allNodesIndividually[i].MyEntity.localScale = allNodesIndividually[i].childModel.transform.localScale;
            }
        }
        
        #endregion
        
        
        public void SaveAllRunNodeEntities()
        {
            // Rebuilds the saved layers from scratch in allNodesPerLayer order, so saved order
            // matches the heights used on reload.
            MyEntity.ClearAllNodeLayers();
            for (var i = 0; i < allNodesPerLayer.Count; i++)
            {
                var listOfNodesToGenerateInCurrentLayer = new List<RunNodeEntity>();
                for (var j = 0; j < allNodesPerLayer[i].Count; j++)
                {
                    listOfNodesToGenerateInCurrentLayer.Add(allNodesPerLayer[i][j].MyEntity);
                }
                MyEntity.AddNodesLayer(listOfNodesToGenerateInCurrentLayer);
            }
        }
        
        #region Lists
        /// <summary>
        /// Adds node to allNodesIndividually and allNodesPerLayer list
        /// </summary>
        public void AddNodeToLists(RunNode _node, int _layer)
        {
            // Order matters here: the boss, added last, must stay the final entry that
            // DecideNodeTypes checks against.
            allNodesIndividually.Add(_node);
            allNodesPerLayer[_layer].Add(_node);
        }
        /// <summary>
        /// Removes node from allNodesIndividually and allNodesPerLayer list + also starting nodes if we are in the start layer
        /// </summary>
        public void RemoveNodeFromLists(RunNode _node, int _layer)
        {
            allNodesIndividually.Remove(_node);
            allNodesPerLayer[_layer].Remove(_node);

            // Pre-boss and boss lists are not touched here; only first-layer removals update
            // startingNodes.
            if (_layer == 0)
            {
                startingNodes.Remove(_node);
            }
        }
        #endregion
        
        public void TemporalMaterials()
        {
            for (var i = 0; i < allNodesIndividually.Count; i++)
            {
                // Called after types are decided so each node can show its type's material.
                allNodesIndividually[i].ShowMaterialEventsAndStore();
            }
        }

        /// <summary>
        /// Store and event are checked first, and any other type is read as combat, whose boss flag
        /// chooses between the boss icon and the combat icon.
        /// </summary>
        public Sprite SetNodeTypeIcon(RunNode nodeToCheck)
        {
            if (nodeToCheck.MyEntity.myRunNodeType is RunNodeTypeStore)
            {
                return RepresentationPool.instance.spr_NodeTypeStoreIcon;
            }
            if (nodeToCheck.MyEntity.myRunNodeType is RunNodeTypeEvent)
            {
                return RepresentationPool.instance.spr_NodeTypeEventIcon;
            }
            
            // Use default combat type if it is not boss || boss if not
            if ((nodeToCheck.MyEntity.myRunNodeType as RunNodeTypeCombat).isBossNode)
            {
                return RepresentationPool.instance.spr_NodeTypeBossIcon;
            }
            
            return RepresentationPool.instance.spr_NodeTypeCombatIcon;
        }

        public void SetSpaceCloudsPositions()
        {
            // Integer division gives one cloud per three layers, for example 11 layers make 3
            // clouds.
            var amountOfCloud = (allLayers.Count / distanceBetweenSpaceClouds);
                
            for (int i = 0; i < amountOfCloud; i++)
            {
                // The integer overload excludes 3, so the stored type is 0, 1 or 2.
                var randomInt = UnityEngine.Random.Range(0, 3);
                myEntity.AddSpaceCloudsType(randomInt);
            }
        }
        
        /// <summary>
        /// Places cloud i on layer i * 3, for example layers 0, 3 and 6 for three clouds.
        /// </summary>
        public void InstantiateSpaceClouds()
        {
            int layerIndex = 0;
            for (int i = 0; i < myEntity.SpaceCloudsTypesCount; i++)
            {
                if (allLayers.Count < layerIndex)
                {
                    break;
                }
                var layerTransform = allLayers[layerIndex].transform;
                // Type 0 spawns a blue cloud and type 1 a pink one; any other value spawns both.
                if (myEntity.GetSpaceCloudsType(i) == 0)
                {
                    Instantiate(RepresentationPool.instance.fx_SpaceCloudBlue, layerTransform);
                }
                else if (myEntity.GetSpaceCloudsType(i) == 1)
                {
                    Instantiate(RepresentationPool.instance.fx_SpaceCloudPink, layerTransform);
                }
                else
                {
                    Instantiate(RepresentationPool.instance.fx_SpaceCloudBlue, layerTransform);
                    Instantiate(RepresentationPool.instance.fx_SpaceCloudPink, layerTransform);
                }
                layerIndex += distanceBetweenSpaceClouds;
            }
        }
    }
}
