/*
 * Holds the state of one grid tile: its coordinates, its four neighbours, its navigation state, an
 * optional effect, the element and the character on it, and A* costs. The ElementInTile and
 * CharacterInTile setters keep damageableElementsInTile and the navigation state in step with what
 * occupies the tile. AddDamageableToTile and RemoveDamageableToTile send any IDamageable to the
 * matching setter by its runtime type. GetEffectsCommands collects attack-time commands from the
 * effect state, and CompareTo orders tiles for pathfinding by fCost, then by hCost.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;

public abstract class TileEntity
{
	public int xCoordinate;
	public int zCoordinate;

	public TileBehaviour tileNeighbourUp;
	public TileBehaviour tileNeighbourRight;
	public TileBehaviour tileNeighbourDown;
	public TileBehaviour tileNeighbourLeft;

	/// <summary>
	/// Subclass constructors set this through SetNavigationState, the ElementInTile setter
	/// overwrites it, and every Is* property reads it.
	/// </summary>
	private TileMovementState navigationState;
    public TileEffectState tileEffectState;

    TileElementBehaviour elementInTile;
	CharacterBehaviour characterInTile;

	//Tile NavigationAndPathFinding
	public List<TileBehaviour> neighbours = new List<TileBehaviour>();
    /// <summary>
    /// Within this class, only the ElementInTile and CharacterInTile setters add to or remove from
    /// this list.
    /// </summary>
    public List<IDamageable> damageableElementsInTile = new List<IDamageable>();
    public int movementCost;
	public int gCost;
	public int hCost;
	/// <summary>
	/// CompareTo reads this plain field, so it must be set, for example from CalculateFCost, before
	/// tiles are compared.
	/// </summary>
	public int fCost;
	public TileBehaviour parent;
	
	public Vector2Int GetTileCoordinates()
	{
		return new Vector2Int(xCoordinate, zCoordinate);
	}

	public Vector3 GetTileCoordinatesInVector3()
	{
		return new Vector3(xCoordinate, 0, zCoordinate); ;
	} 
	
	public void SetNavigationState(TileMovementState tileState)
	{
		this.navigationState = tileState;
	}

	public bool IsBasic => navigationState == TileMovementState.Basic;
	/// <summary>
	/// Water counts as an obstacle here; IsObstacleIgnoreWater treats water as passable.
	/// </summary>
	public bool IsObstacle => (navigationState == TileMovementState.Obstacle || navigationState == TileMovementState.Water);
	public bool IsObstacleIgnoreWater => navigationState == TileMovementState.Obstacle;
	public bool IsWater => navigationState == TileMovementState.Water;
	public bool IsEmpty => navigationState == TileMovementState.Empty;

    /// <summary>
    /// This method is used to have a list of effects commands to apply during a given attack.
    /// </summary>
    ///
    /// <param name="damageableObjectToReceiveEffect">
    /// An object that implements IDamageable that receives the effect in this object.
    /// </param>
    public List<Command> GetEffectsCommands(IDamageable damageableObjectToReceiveEffect, TileBehaviour _tile)
    {
        if (tileEffectState != null) {
            List<Command> effectsCommand = new List<Command>();
            effectsCommand.AddRange(tileEffectState.GetEffectsToApplyInTile(damageableObjectToReceiveEffect, _tile));
            return effectsCommand;
        }
        // With no effect state the result is null rather than an empty list, so callers must check
        // for null.
        return null;
    }

    public TileElementBehaviour ElementInTile
    {
		get => elementInTile; 
		set
		{
			if (elementInTile != null)
			{
				// Removing or replacing an element resets the tile to Basic, even if it was Water
				// or another state before.
				navigationState = TileMovementState.Basic;
				if (elementInTile.MyEntity.isDestructible)
				{
					// The old element is taken off the damageable list only when its entity is
					// marked destructible.
					damageableElementsInTile.Remove(elementInTile as TileElementBehaviourDamageable);
				}
			}

			elementInTile = value;

			if (elementInTile != null)
			{
				// A non-navigable new element makes the tile an Obstacle. A navigable one leaves
				// the state as it was after the step above.
				if (!elementInTile.MyEntity.isNavigable) navigationState = TileMovementState.Obstacle;

                if (elementInTile is TileElementBehaviourDamageable)
                {
                    damageableElementsInTile.Add(elementInTile as TileElementBehaviourDamageable);
                }
            }
		}
	}

	public CharacterBehaviour CharacterInTile
	{
		get => characterInTile;
		set
		{
			if (characterInTile != null)
			{
				damageableElementsInTile.Remove(characterInTile);
			}

			characterInTile = value;

			if(characterInTile != null)
			{
				damageableElementsInTile.Add(characterInTile);
			}
		}
	}

    public void AddDamageableToTile(IDamageable damageableToAdd)
    {
		if (damageableToAdd is CharacterBehaviour)
		{
			// The character check comes first, and an IDamageable that is neither a
			// CharacterBehaviour nor a TileElementBehaviour changes nothing.
			CharacterInTile = damageableToAdd as CharacterBehaviour;
		}
		else if (damageableToAdd is TileElementBehaviour)
		{
			ElementInTile = damageableToAdd as TileElementBehaviour;
		}
    }

	public void RemoveDamageableToTile(IDamageable damageableToRemove)
	{
		if (damageableToRemove is CharacterBehaviour)
		{
			// The slot is cleared by type alone, without checking that it holds the same instance.
			CharacterInTile = null;
		}
		else if (damageableToRemove is TileElementBehaviour)
		{
			ElementInTile = null;
		}
	}

	//All of this is Related to the A* Pathfinding Implementation
	public int CalculateFCost => gCost + hCost;

	public int CompareTo(TileBehaviour tileToCompare)
	{
		int compare = fCost.CompareTo(tileToCompare.myEntity.fCost);
		if (compare == 0)
		{
			compare = hCost.CompareTo(tileToCompare.myEntity.hCost);
		}
		// The result is negated so that a lower cost compares as greater: fCost 10 against 12
		// gives -1, which is returned as 1. Equal fCosts fall back to hCost in the same way.
		return -compare;
	}
}
