/*
 * Base behaviour for objects placed on a tile. Init binds the entity, the level references and the
 * tile, and records this behaviour as the tile's occupant.
 */
using UnityEngine;

public class TileElementBehaviour : MonoBehaviour
{
    TileElementEntity myEntity;    
    public LevelReferences currentLevelReferences;

    public TileElementEntity MyEntity { get => myEntity; protected set => myEntity = value; }

    public virtual void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile)
    {
        myEntity = newEntity;
        currentLevelReferences = _currentLevelReferences;
        // The entity must be assigned first: these two lines link it to the tile, and the tile
        // back to this behaviour.
        myEntity.currentTile = _currentTile;
        myEntity.currentTile.myEntity.ElementInTile = this;
    }
}
