/*
 * Queued command that drops a spawner beacon onto a tile. If the tile holds no damageable
 * elements, it instantiates the beacon representation as a child of the tile, initializes it with
 * the level references, tile and spawner, and plays a sound. Otherwise it places nothing and
 * clears its own wait.
 */
using UnityEngine;

public class CommandInstantiateSpawnerBeacons : Command
{
    LevelReferences currentLevelReferences;

    TileElementBehaviourSpawner spawner;
    TileBehaviour tile;

    public CommandInstantiateSpawnerBeacons(float _executeTime, LevelReferences _currentLevelReferences, TileElementBehaviourSpawner _spawner, TileBehaviour _tile) : base(_executeTime)
    {
        currentLevelReferences = _currentLevelReferences;
        spawner = _spawner;
        tile = _tile;
    }

    public override void Execute()
    {

        if (tile.myEntity.damageableElementsInTile.Count == 0)
        {
            GameObject _spawnerBeaconRepresentation = Object.Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation("IB"), tile.transform);

            _spawnerBeaconRepresentation.GetComponent<TileElementBehaviourInstantiatorBeacon>().Init(new TileElementInstantiatorBeacon(), currentLevelReferences, this.tile, this.spawner);

            SoundManager.Instance.PlaySound("mch_fall2_sound", true);
        }
        else
        {
            // The execute loop waits executeTime after each command, so zeroing it when no beacon
            // is made lets the next queued command run in the same frame.
            this.executeTime = 0f;
        }
    }

    public override void Revert()
    {

    }
}
