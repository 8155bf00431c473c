/*
 * Holds the generated map for a run and the weighted event and objective pools that feed it. The
 * constructor fills the run-wide event pool from the backend's unlocked events.
 * UpdateCurrentMapSetting must run before LoadEventsForAct, which filters that pool down to the
 * current act, sorts it by weight and copies the act's objective weights. UpdateEventWeights and
 * RebalanceObjectiveWeights then shift those weights as events and objectives are picked.
 * Serialize and Deserialize round-trip the node layers, both event lists, the objective weights
 * and the act index, and links between nodes are rebuilt by Guid once every node exists.
 */
using System;
using System.Collections.Generic;
using BraraVio.Unity.Runtime.Utils.Extensions;



public class MapGeneratorEntity
{

    /// <summary>
    /// Null until UpdateCurrentMapSetting runs, and LoadEventsForAct reads its objective list, so
    /// that call must come first.
    /// </summary>
    MapSettingsActs _currentSettingsAct;
    /// <summary>
    /// The raw index given to UpdateCurrentMapSetting, kept unmapped so a save restores the same
    /// settings, including values that fell through to the tutorial case.
    /// </summary>
    int _currentMapSetting;

    readonly List<List<RunNodeEntity>> allNodesEntitiesPerLayer;
    readonly List<EventWeights> allEventsUnlockedForThisRun;
    /// <summary>
    /// Built from the run pool by LoadEventsForAct and Deserialize, so its entries are the same
    /// EventWeights objects and weight changes show in both lists; second-part events appended by
    /// LoadEventsForAct come from the run manager instead.
    /// </summary>
    readonly List<EventWeights> eventsToLoadInThisAct;
    readonly List<WeightObjectives> objectivesWeightsList;
    readonly List<int> currentSpaceCloudsTypesList;

    public int NodeLayersCount {
        get
        {
            return allNodesEntitiesPerLayer.Count;
        }
    }
    public int EventsForThisRunCount
    {
        get
        {
            return allEventsUnlockedForThisRun.Count;
        }
    }
    public int EventsToLoadThisActCount
    {
        get
        {
            return eventsToLoadInThisAct.Count;
        }
    }
    public MapSettingsActs currentSettingsAct
    {
        get
        {
            return _currentSettingsAct;
        }
    }
    public int SpaceCloudsTypesCount
    {
        get
        {
            return currentSpaceCloudsTypesList.Count;
        }
    }

    /// <summary>
    /// Only the run-wide pool starts filled, with one EventWeights per unlocked entry carrying its
    /// base weight, constructed info and act; every other list starts empty.
    /// </summary>
    public MapGeneratorEntity()
    {
        allNodesEntitiesPerLayer = new List<List<RunNodeEntity>>();
        allEventsUnlockedForThisRun = new List<EventWeights>();
        eventsToLoadInThisAct = new List<EventWeights>();
        objectivesWeightsList = new List<WeightObjectives>();
        currentSpaceCloudsTypesList = new List<int>();

        List<EventWeightData> unlockedEvents = Backend.IgnitedSteelUnlocks.GetUnlockedEvents();
        for(int i = 0;i< unlockedEvents.Count;i++)
        {
            EventWeightData data = unlockedEvents[i];
            EventInfo info = data.EventInfoConstructor();
            allEventsUnlockedForThisRun.Add(new EventWeights(data.baseWeight, info, data.acts));
        }

    }

    /// <summary>
    /// The event becomes eligible in the current act at once, without another LoadEventsForAct; it
    /// sits at the end of the act list until the next UpdateEventWeights re-sorts it.
    /// </summary>
    public void AddEvent(EventWeights eventWeights)
    {
        allEventsUnlockedForThisRun.Add(eventWeights);
        eventsToLoadInThisAct.Add(eventWeights);
    }

    public void RemoveEvent(EventWeights eventWeights)
    {
        allEventsUnlockedForThisRun.Remove(eventWeights);
        eventsToLoadInThisAct.Remove(eventWeights);
    }

    public void ClearAllNodeLayers()
    {
        allNodesEntitiesPerLayer.Clear();
    }

    public void AddNodesLayer(List<RunNodeEntity> layer)
    {
        allNodesEntitiesPerLayer.Add(layer);
    }

    public List<RunNodeEntity> GetNodesLayer(int index)
    {
        return allNodesEntitiesPerLayer[index];
    }

    /// <summary>
    /// A string that doesn't parse as a Guid, null included, gives false and a null result instead
    /// of throwing, so JoinSerializedNode can skip bad links.
    /// </summary>
    public bool TryGetNode(string guid, out RunNodeEntity result)
    {
        Guid validGuid;
        if(Guid.TryParse(guid, out validGuid))
        {
            return TryGetNode(validGuid, out result);
        }

        result = null;
        return false;
    }

    /// <summary>
    /// Linear scan over the layers in order that returns the first node with a matching Guid;
    /// Deserialize calls it once per saved link.
    /// </summary>
    public bool TryGetNode(Guid guid, out RunNodeEntity result)
    {
        for(int i = 0;i< NodeLayersCount;i++)
        {
            List<RunNodeEntity> layer = GetNodesLayer(i);
            for (int j = 0; j < layer.Count; j++)
            {
                RunNodeEntity node = layer[j];
                if(node.RunNodeGuid == guid)
                {
                    result = node;
                    return true;
                }
            }
        }

        result = null;
        return false;
    }

    public EventWeights GetEventForThisRun(int index)
    {
        return allEventsUnlockedForThisRun[index];
    }

    public EventWeights GetEventToLoadThisAct(int index)
    {
        return eventsToLoadInThisAct[index];
    }

    public void RemoveEventToLoadThisAct(int index)
    {
        eventsToLoadInThisAct.RemoveAt(index);
    }

    /// <summary>
    /// An event is kept when its act, cast to int, equals currentRunAct or when it is marked
    /// ALLACTS.
    /// </summary>
    public void LoadEventsForAct(RunManagerEntity runManagerEntity)
    {
        eventsToLoadInThisAct.Clear();

        for (int i = 0; i < allEventsUnlockedForThisRun.Count; i++)
        {
            if (runManagerEntity.currentRunAct == (int)allEventsUnlockedForThisRun[i].myAct || allEventsUnlockedForThisRun[i].myAct == EventInfo.Acts.ALLACTS)
            {
                eventsToLoadInThisAct.Add(allEventsUnlockedForThisRun[i]);
            }
        }

        // Ordenar los eventos por peso
        eventsToLoadInThisAct.Sort((x, y) => y.weight.CompareTo(x.weight));

        // The sort above is descending, so weights 5, 20, 10 become 20, 10, 5; second-part events
        // are appended after it and stay at the end whatever their weight until UpdateEventWeights
        // re-sorts the whole list.
        if(runManagerEntity.secondPartEventsForThisRun != null)
        {
            eventsToLoadInThisAct.AddRange(runManagerEntity.secondPartEventsForThisRun);
        }

        objectivesWeightsList.Clear();

        // Objective weights restart from the act settings on each call; AddRange copies
        // references, so RebalanceObjectiveWeights also changes the entries in the settings' own
        // list.
        objectivesWeightsList.AddRange(currentSettingsAct.weightObjectivesList);
    }

    /// <summary>
    /// A null selection skips the bookkeeping and only updates and reorders weights; every run-pool
    /// event and every second-part event gets UpdateWeight, but only the act list is reordered.
    /// </summary>
    public void UpdateEventWeights(EventWeights _eventSelected, RunManagerBehaviour _runManager)
    {
        if (_eventSelected != null)
        {
            _eventSelected.haveIAppearedInGame = true;
            _eventSelected.eventsPassedSinceMyLastAppearance = 0;
        }

        foreach (EventWeights eventWeight in allEventsUnlockedForThisRun) eventWeight.UpdateWeight();
        for (int i = 0; i < _runManager.MyEntity.secondPartEventsForThisRun.Count; i++) _runManager.MyEntity.secondPartEventsForThisRun[i].UpdateWeight();

        // The sort below compares weight alone, so this Shuffle is what varies the order of
        // equal-weight events from call to call.
        eventsToLoadInThisAct.Shuffle();

        // Ordenar los eventos por peso
        eventsToLoadInThisAct.Sort((x, y) => y.weight.CompareTo(x.weight));
    }

    /// <summary>
    /// Moves weightToRepart out of the chosen objective and gives a third of it to each other one:
    /// with weightToRepart 30 the chosen entry loses 30 and each other entry gains 10. Entries are
    /// matched by objective type, so every entry sharing the chosen type is left out.
    /// </summary>
    public void RebalanceObjectiveWeights(WeightObjectives _weightToReduce)
    {
        _weightToReduce.weight -= _weightToReduce.weightToRepart;
        float _repart = _weightToReduce.weightToRepart / 3;

        for (int i = 0; i < objectivesWeightsList.Count; i++)
        {
            if (objectivesWeightsList[i].objective != _weightToReduce.objective)
            {
                objectivesWeightsList[i].AddWeight(_repart);
            }
        }
    }

    /// <summary>
    /// The returned list is new, so adding or removing entries leaves the generator alone, but the
    /// WeightObjectives inside are shared and edits to their weights carry through.
    /// </summary>
    public void FetchObjectiveWeights(out List<WeightObjectives> result)
    {
        result = new List<WeightObjectives>();
        result.AddRange(objectivesWeightsList);
    }

    /// <summary>
    /// 0, 1 and 2 select the three act settings; any other value, such as -1 or 3, selects the
    /// tutorial settings, and a fresh settings object is built on each call.
    /// </summary>
    public void UpdateCurrentMapSetting(int currentMapSetting)
    {
        _currentMapSetting = currentMapSetting;

        switch (currentMapSetting)
        {
            case 0:
                _currentSettingsAct = new MapSettingAct1();
                break;
            case 1:
                _currentSettingsAct = new MapSettingAct2();
                break;
            case 2:
                _currentSettingsAct = new MapSettingAct3();
                break;
            default:
                _currentSettingsAct = new MapSettingActTutorial();
                break;
        }
    }

    public int GetSpaceCloudsType(int index)
    {
        return currentSpaceCloudsTypesList[index];
    }

    public void AddSpaceCloudsType(int type)
    {
        currentSpaceCloudsTypesList.Add(type);
    }

    /// <summary>
    /// Events to load are saved as Guid strings only, since they are the same objects as in the run
    /// pool, which is saved in full.
    /// </summary>
    public Backend.SaveGameStruct_MapGenerator Serialize()
    {
        Backend.SaveGameStruct_MapGeneratorEventWeight[] serializedAllEventsUnlockedForThisRun = new Backend.SaveGameStruct_MapGeneratorEventWeight[allEventsUnlockedForThisRun.Count];
        for (int i = 0; i < serializedAllEventsUnlockedForThisRun.Length; i++)
        {
            EventWeights eventWeight = allEventsUnlockedForThisRun[i];
            serializedAllEventsUnlockedForThisRun[i] = eventWeight.Serialize();
        }

        string[] serializedGuidsEventsToLoadInThisAct = new string[eventsToLoadInThisAct.Count];
        for (int i = 0; i < serializedGuidsEventsToLoadInThisAct.Length; i++)
        {
            EventWeights eventWeight = eventsToLoadInThisAct[i];
            serializedGuidsEventsToLoadInThisAct[i] = eventWeight.EventWeightGuid.ToString();
        }

        Backend.SaveGameStruct_MapGeneratorObjectiveWeight[] serializedObjectiveWeights = new Backend.SaveGameStruct_MapGeneratorObjectiveWeight[objectivesWeightsList.Count];
        for (int i = 0; i < serializedObjectiveWeights.Length; i++)
        {
            WeightObjectives weight = objectivesWeightsList[i];
            serializedObjectiveWeights[i] = weight.Serialize();
        }

        Backend.SaveGameStruct_MapGeneratorLayer[] serializedNodeLayers = new Backend.SaveGameStruct_MapGeneratorLayer[NodeLayersCount];
        for (int i = 0; i < serializedNodeLayers.Length; i++)
        {
            List<RunNodeEntity> layer = GetNodesLayer(i);
            Backend.SaveGameStruct_RunNode[] serializedNodes = new Backend.SaveGameStruct_RunNode[layer.Count];
            for (int j = 0; j < serializedNodes.Length; j++)
            {
                serializedNodes[j] = layer[j].Serialize();
            }
            serializedNodeLayers[i] = new Backend.SaveGameStruct_MapGeneratorLayer()
            {
                Nodes = serializedNodes
            };

        }

        return new Backend.SaveGameStruct_MapGenerator()
        {
            CurrentMapSetting = _currentMapSetting,

            NodeLayers = serializedNodeLayers,
            AllEventsUnlockedForThisRun = serializedAllEventsUnlockedForThisRun,
            GuidsEventsToLoadInThisAct = serializedGuidsEventsToLoadInThisAct,
            ObjectiveWeights = serializedObjectiveWeights,
        };
    }

    /// <summary>
    /// A part is replaced only when its saved array is non-null; otherwise the current contents
    /// stay. The run pool is rebuilt before the act list because act Guids are matched against it:
    /// a Guid with no match is dropped, and a malformed one makes Guid.Parse throw.
    /// </summary>
    public void Deserialize(RunManagerEntity _runManager, Backend.SaveGameStruct_MapGenerator saveData)
    {
        UpdateCurrentMapSetting(saveData.CurrentMapSetting);
        
        if(saveData.AllEventsUnlockedForThisRun != null)
        {
            allEventsUnlockedForThisRun.Clear();
            for(int i = 0;i< saveData.AllEventsUnlockedForThisRun.Length;i++)
            {
                Backend.SaveGameStruct_MapGeneratorEventWeight serializedEventWeight = saveData.AllEventsUnlockedForThisRun[i];
                allEventsUnlockedForThisRun.Add(new EventWeights(serializedEventWeight));
            }
        }
        if (saveData.GuidsEventsToLoadInThisAct != null)
        {
            eventsToLoadInThisAct.Clear();
            for (int i = 0; i < saveData.GuidsEventsToLoadInThisAct.Length; i++)
            {
                Guid guid = Guid.Parse(saveData.GuidsEventsToLoadInThisAct[i]);
                for (int j = 0; j < allEventsUnlockedForThisRun.Count; j++)
                {
                    if (allEventsUnlockedForThisRun[j].EventWeightGuid == guid)
                    {
                        eventsToLoadInThisAct.Add(allEventsUnlockedForThisRun[j]);
                        break;
                    }
                }
            }
        }
        if (saveData.ObjectiveWeights != null)
        {
            objectivesWeightsList.Clear();
            for (int i = 0; i < saveData.ObjectiveWeights.Length; i++)
            {
                Backend.SaveGameStruct_MapGeneratorObjectiveWeight weightData = saveData.ObjectiveWeights[i];
                objectivesWeightsList.Add(new WeightObjectives(weightData));
            }
        }

        if(saveData.NodeLayers != null)
        {
            allNodesEntitiesPerLayer.Clear();
            for(int i = 0;i< saveData.NodeLayers.Length;i++)
            {
                Backend.SaveGameStruct_MapGeneratorLayer serializedLayer = saveData.NodeLayers[i];
                if (serializedLayer.Nodes != null)
                {
                    List<RunNodeEntity> layer = new List<RunNodeEntity>();
                    for (int j = 0; j < serializedLayer.Nodes.Length; j++)
                    {
                        layer.Add(RunNodeEntity.Deserialize(_runManager, serializedLayer.Nodes[j]));
                    }
                    allNodesEntitiesPerLayer.Add(layer);
                }
            }

            // Links are joined in a second pass because a node's saved Guids may point to nodes in
            // later layers, and those nodes must exist before TryGetNode can find them.
            for(int i = 0;i< saveData.NodeLayers.Length;i++)
            {
                Backend.SaveGameStruct_MapGeneratorLayer serializedLayer = saveData.NodeLayers[i];
                if (serializedLayer.Nodes != null)
                {
                    List<RunNodeEntity> layer = allNodesEntitiesPerLayer[i];
                    for (int j = 0; j < serializedLayer.Nodes.Length; j++)
                    {
                        JoinSerializedNode(layer[j], serializedLayer.Nodes[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces each side's list with the nodes found by Guid and skips any Guid with no match; a
    /// null array leaves that side as it was.
    /// </summary>
    void JoinSerializedNode(RunNodeEntity node, Backend.SaveGameStruct_RunNode saveNode)
    {
        if(saveNode.GuidsIncoming != null)
        {
            List<RunNodeEntity> incomingNodes = new List<RunNodeEntity>();
            for (int i = 0; i < saveNode.GuidsIncoming.Length; i++)
            {
                RunNodeEntity guidNode;
                if(TryGetNode(saveNode.GuidsIncoming[i], out guidNode))
                {
                    incomingNodes.Add(guidNode);
                }
            }
            node.incoming = incomingNodes;
        }

        if(saveNode.GuidsOutgoing != null)
        {
            List<RunNodeEntity> outgoingNodes = new List<RunNodeEntity>();
            for (int i = 0; i < saveNode.GuidsOutgoing.Length; i++)
            {
                RunNodeEntity guidNode;
                if (TryGetNode(saveNode.GuidsOutgoing[i], out guidNode))
                {
                    outgoingNodes.Add(guidNode);
                }
            }
            node.outgoing = outgoingNodes;
        }
    }
}
