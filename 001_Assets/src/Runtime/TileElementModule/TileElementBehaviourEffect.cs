/*
 * Tile effect object: Init skips the base, so it registers itself through AddTileEffect rather
 * than as the tile's ElementInTile.
 */
using UnityEngine;

public class TileElementBehaviourEffect : TileElementBehaviour
{
    public override void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile)
    {
        MyEntity = newEntity;
        currentLevelReferences = _currentLevelReferences;
        MyEntity.currentTile = _currentTile;
        MyEntity.currentTile.AddTileEffect(this);
    }
}
