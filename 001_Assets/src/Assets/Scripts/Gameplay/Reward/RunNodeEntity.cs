using System;
using System.Collections.Generic;

using UnityEngine;

using Backend;

[Serializable]
public class RunNodeEntity
{
    /// <summary>
    /// GUID of this node
    /// </summary>
    public Guid RunNodeGuid;

    /// <summary>
    /// The index of this node in the space of its layer
    /// </summary>
    public int xHeightInLayer;

    /// <summary>
    /// The index in y axis of this node in the space of the run map
    /// </summary>
    public int yLayerInMap;

    /// <summary>
    /// Stores the position of actual node
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// Stores the distance of the node to its parent
    /// </summary>
    public Vector3 localPosition;

    public Vector3 localScale;

    /// <summary>
    /// List of previous nodes on an outer layer
    /// </summary>
    public List<RunNodeEntity> incoming;

    /// <summary>
    /// List of posterior nodes on an inner layer
    /// </summary>
    public List<RunNodeEntity> outgoing;

    /// <summary>
    /// What is this node
    /// </summary>
    RunNodeType _myRunNodeType;

    /// <summary>
    /// Determines if a node can be selected when on node selection mode
    /// </summary>
    public bool canBeSelected;
             
    public RepresentationPool.BiomeType eventBiome;


    /// <summary>
    /// Getter for this nodes types
    /// </summary>

    public RunNodeType myRunNodeType { get => _myRunNodeType; }


    public RunNodeEntity()
    {
        RunNodeGuid = Guid.NewGuid();

        incoming = new List<RunNodeEntity>();
        outgoing = new List<RunNodeEntity>();

        // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1, giving
        // each biome a 50% chance.
        if(UnityEngine.Random.Range(0, 2) == 0)
        {
            eventBiome = RepresentationPool.BiomeType.Asteroids;
        }
        else
        {
            eventBiome = RepresentationPool.BiomeType.Nebula;
        }
    }

    /// <summary>
    /// Sets the type of the node.
    /// </summary>
    /// <param name="nodeType">Node Run type.</param>
    public void SetNodeType(RunNodeType nodeType)
    {
        _myRunNodeType = nodeType;
    }

    /// <summary>
    /// Rebuilds a node from its save record. The constructor assigns a new guid and rolls a biome;
    /// the guid is then replaced by the saved one, but eventBiome is not set here and keeps the new
    /// roll. Incoming and outgoing come back empty because the saved guid arrays are not read here,
    /// and position is not restored. Guid.Parse throws if the saved guid is malformed.
    /// </summary>
    public static RunNodeEntity Deserialize(RunManagerEntity _runManager, SaveGameStruct_RunNode node)
    {
        SaveGameStruct_RunNodeType runNodeTypeSaved = ((SaveGameStruct_RunNodeType)node.RunNodeType);

        RunNodeType newType = null;
        // A saved type outside these four cases leaves newType null.
        switch (runNodeTypeSaved)
        {

            case SaveGameStruct_RunNodeType.Event:
                {
                    newType = new RunNodeTypeEvent();
                    break;
                }
            case SaveGameStruct_RunNodeType.Store:
                {
                    newType = new RunNodeTypeStore(_runManager, node);
                    break;
                }
            case SaveGameStruct_RunNodeType.Combat:
                {
                    newType = new RunNodeTypeCombat(_runManager, node);
                    break;
                }
            case SaveGameStruct_RunNodeType.Empty:
                {
                    newType = new RunNodeTypeEmpty();
                    break;
                }
        }

        var finalLocalPosition = Vector3.zero;
        finalLocalPosition.x = node.LocalPosition.X;
        finalLocalPosition.y = node.LocalPosition.Y;
        finalLocalPosition.z = node.LocalPosition.Z;

        var finalLocalScale = Vector3.zero;
        finalLocalScale.x = node.LocalSale.X;
        finalLocalScale.y = node.LocalSale.Y;
        finalLocalScale.z = node.LocalSale.Z;

        RunNodeEntity result = new RunNodeEntity()
        {
            RunNodeGuid = System.Guid.Parse(node.Guid),
            xHeightInLayer = node.XHeightInLayer,
            yLayerInMap = node.YLayerInMap,
            localPosition = finalLocalPosition,
            localScale = finalLocalScale,
            canBeSelected = node.CanBeSelected
        };
        result.SetNodeType(newType);
        return result;
    }

    public SaveGameStruct_RunNode Serialize()
    {
        // Links are saved as guid strings instead of nested nodes, because incoming and outgoing
        // point back at each other and nesting them would never end.
        string[] finalOutgoing = new string[outgoing.Count];
        for (int i = 0; i < outgoing.Count; i++)
            finalOutgoing[i] = outgoing[i].RunNodeGuid.ToString();

        var FinalIncoming = new string[incoming.Count];
        for (int j = 0; j < incoming.Count; j++)
            FinalIncoming[j] = incoming[j].RunNodeGuid.ToString();

        SaveGameStruct_RunNode result = new SaveGameStruct_RunNode()
        {
            Guid = RunNodeGuid.ToString(),
            XHeightInLayer = xHeightInLayer,
            YLayerInMap = yLayerInMap,
            LocalSale = new BraraVio.UnityProject.DataStructures.Vec3(localScale),
            LocalPosition = new BraraVio.UnityProject.DataStructures.Vec3(localPosition),
            GuidsOutgoing = finalOutgoing,
            GuidsIncoming = FinalIncoming,
            CanBeSelected = canBeSelected
        };
        // Runs last so the node type can add its own fields to the finished record. A node type
        // must have been set, or this call throws a NullReferenceException.
        myRunNodeType.Serialize(ref result);

        return result;
    }
}
