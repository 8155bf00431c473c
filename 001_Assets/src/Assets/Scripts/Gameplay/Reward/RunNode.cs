using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene-side counterpart of a RunNodeEntity that holds the planet model, the non-selectable
/// overlay and the hover handling. Init must run before any other member is used, since they all
/// read myEntity.
/// </summary>
public class RunNode : MonoBehaviour
{
    /// <summary>
    /// Reference to this node's logic info
    /// </summary>
    private RunNodeEntity myEntity;

    /// <summary>
    /// Reference to this node's visual info
    /// </summary>
    public GameObject childModel;

    /// <summary>
    /// The prefab to instantiate
    /// </summary>
    [HideInInspector]
    public GameObject childModelToInstantiate;

    /// <summary>
    /// Reference to the Run Manager script
    /// </summary>
    [HideInInspector]
    public RunManagerBehaviour myRunManager;

    /// <summary>
    /// The game object root that will be placed when the node is not selectable thar derives from the id planet system
    /// </summary>
    private GameObject instantiated_nonSelectableNodeFeedback;

    /// <summary>
    /// The lines that are attached to the planet
    /// </summary>
    public List<LineRenderer> lineRendererList;

    /// <summary>
    /// Getter of my entity
    /// </summary>
    public RunNodeEntity MyEntity { get => myEntity; }

    /// <summary>
    /// Inits this instance
    /// </summary>
    /// <param name="_myRunNodeEntity">Logic info for the node</param>
    public void Init( RunNodeEntity _myRunNodeEntity )
    {
        myEntity = _myRunNodeEntity;
    }

    #region monobehaviours
    /// <summary>
    /// Adds a node as previous node
    /// </summary>
    /// <param name="p">The info of the node that will be added as a previous node</param>
    public void AddIncoming( RunNodeEntity p )
    {
        // Duplicates are detected by RunNodeGuid, not by reference, so a different instance
        // carrying the same guid is not added a second time.
        if( myEntity.incoming.Any( ( runNodeEntity ) => { return runNodeEntity.RunNodeGuid == p.RunNodeGuid; } ) )
            return;
        myEntity.incoming.Add( p );
    }

    /// <summary>
    /// Adds an outgoing connection
    /// </summary>
    /// <param name="p">The node that shares a connection</param>
    public void AddOutgoing( RunNodeEntity p )
    {
        if( myEntity.outgoing.Any( ( runNodeEntity ) => { return runNodeEntity.RunNodeGuid == p.RunNodeGuid; } ) )
            return;
        myEntity.outgoing.Add( p );
    }

    /// <summary>
    /// Removes an outgoing connection
    /// </summary>
    /// <param name="p">The node that shares a connection</param>
    public void RemoveOutgoing( RunNodeEntity p )
    {
        // Removes every entry with that guid, so no copy of the link is left behind.
        myEntity.outgoing.RemoveAll( ( runNodeEntity ) => { return runNodeEntity.RunNodeGuid == p.RunNodeGuid; } );
    }

    /// <summary>
    /// Removes an incoming connection
    /// </summary>
    /// <param name="p">The node that shares a connection.</param>
    public void RemoveIncoming( RunNodeEntity p )
    {
        myEntity.incoming.RemoveAll( ( runNodeEntity ) => { return runNodeEntity.RunNodeGuid == p.RunNodeGuid; } );
    }

    /// <summary>
    /// Knows if this node has no connections
    /// </summary>
    /// <returns>True if this node has no connections</returns>
    public bool HasNoConnections()
    {
        return myEntity.incoming.Count == 0 && myEntity.outgoing.Count == 0;
    }

    /// <summary>
    /// Reports when the mouse is hovering the node
    /// </summary>
    private void OnMouseEnter()
    {
        // Hover is ignored on non-selectable nodes and while the pointer is over UI, so no enter
        // event fires in those cases.
        if( !myEntity.canBeSelected || InputManager.instance.IsMouseOnUI )
            return;

        myRunManager.isOnNode = true;
        myRunManager.InvokeOnNodeEnterEvent( this );
    }

    /// <summary>
    /// Reports when the mouse is not hovering the node
    /// </summary>
    private void OnMouseExit()
    {
        if( !myEntity.canBeSelected )
            return;

        myRunManager.isOnNode = false;
        // If a node is already selected, leaving this one re-announces the selected node instead
        // of clearing the hover info.
        if( !myRunManager.isNodeSelected )
        {
            myRunManager.InvokeOnNodeExitEvent();
        }
        else
        {
            if( myRunManager.nodeSelected != null )
                myRunManager.InvokeOnNodeEnterEvent( myRunManager.nodeSelected );
        }
    }

    /// <summary>
    /// Change the state 'canBeSelectedState' from this node
    /// </summary>
    /// <param name="_canBeSelected">Value of the new state</param>
    public void ChangeCanBeSelectedState( bool _canBeSelected )
    {
        // The overlay object and canBeSelected are changed together, so the overlay stays in step
        // with the flag.
        if ( _canBeSelected )
        {
            if ( instantiated_nonSelectableNodeFeedback != null )
                Destroy( instantiated_nonSelectableNodeFeedback );
            myEntity.canBeSelected = true;
        }
        else
        {
            InstantiateNonSelectableFeedback();
            myEntity.canBeSelected = false;
        }
    }

    /// <summary>
    /// Instantiates the non selectable feedback that will reside over the planet
    /// </summary>
    public void InstantiateNonSelectableFeedback()
    {
        // The guard keeps a single overlay across repeated calls. The prefab's own scale is
        // multiplied by the node's x scale only: a prefab scale of (1,1,1) on a node with x scale
        // 1.5 gives (1.5,1.5,1.5).
        if( instantiated_nonSelectableNodeFeedback == null )
        {
            instantiated_nonSelectableNodeFeedback = Instantiate( RepresentationPool.instance.planet_nonSelectableFeedback, transform );

            // Instantiate with a parent keeps the prefab's local offset, so the world position is
            // reset to match the node's own.
            instantiated_nonSelectableNodeFeedback.transform.position = transform.position;
            instantiated_nonSelectableNodeFeedback.transform.localScale *= MyEntity.localScale.x;
        }
    }

    /// <summary>
    /// Places this node the planet prefab which is fetched from the representation pool and scales it correctly
    /// </summary>
    private void ShowPlanetMats()
    {
        // If no prefab has been received, the current childModel is kept and only rescaled. The
        // prefab reference is not cleared, so each call destroys the model and creates a new one.
        if( childModelToInstantiate != null )
        {
            Destroy( childModel );
            childModel = Instantiate( childModelToInstantiate, transform ); ;
        }
        childModel.transform.localScale = MyEntity.localScale;
    }

    /// <summary>
    /// Sets the prefab that this node will show
    /// </summary>
    /// <param name="_ref">Reference to the prefab</param>
    public void ReceiveModel( GameObject _ref )
    {
        childModelToInstantiate = _ref;
    }

    /// <summary>
    /// Picks the planet prefab for event and store nodes and then applies it. The locked variant is
    /// used until hasBeenInitStoreOrEvent is set. Other node types get no new prefab here, but
    /// ShowPlanetMats still runs for them.
    /// </summary>
    public void ShowMaterialEventsAndStore()
    {
        if ( myEntity.myRunNodeType is RunNodeTypeEvent)
        {

            // Event nodes use the biome rolled in RunNodeEntity's constructor; any biome other
            // than Asteroids gets the Nebula model.
            if ( MyEntity.eventBiome == RepresentationPool.BiomeType.Asteroids)
            {
                if (MyEntity.myRunNodeType.hasBeenInitStoreOrEvent)
                {
                    ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Asteroids"));
                }
                else
                {
                    ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_AsteroidsLocked"));
                }
            }
            else
            {
                if (MyEntity.myRunNodeType.hasBeenInitStoreOrEvent)
                {
                    ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Nebula"));
                }
                else
                {
                    ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_NebulaLocked"));
                }
            }

        }
        else if (myEntity.myRunNodeType is RunNodeTypeStore)
        {
            if (MyEntity.myRunNodeType.hasBeenInitStoreOrEvent)
            {
                ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Store"));
            }
            else
            {
                ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_StoreLocked"));
            }
          
        }
        ShowPlanetMats();

    }
    #endregion
}
