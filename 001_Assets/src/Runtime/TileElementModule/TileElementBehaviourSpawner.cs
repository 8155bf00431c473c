/*
 * Enemy spawner placed on a tile and added to the level manager's spawnersInLevel at Init. It
 * offers a two-step spawn. InstantiateBeacons queues beacon-creation commands on random
 * effect-free tiles within radius, and each beacon adds itself to instantiatedBeacons.
 * InstantiateEnemiesInBeacons later turns each beacon into an enemy and empties the list.
 * InstantiateEnemiesDirectly skips beacons and spawns one unalerted enemy at once.
 */
using Characters.Enemies;
using System.Collections.Generic;
using UnityEngine;

public class TileElementBehaviourSpawner : TileElementBehaviour
{
    #region [Private Vars]
    /// <summary>
    /// These values are set in the inspector: the search radius and the inclusive bounds for the
    /// beacon count.
    /// </summary>
    [SerializeField] int radius = 0;
    [SerializeField] int minEnemiesToInstantiate = 0;
    [SerializeField] int maxEnemiesToIntantiate = 0;

    #endregion

    #region [Public Vars]
    [HideInInspector] public List<TileElementBehaviourInstantiatorBeacon> instantiatedBeacons = new List<TileElementBehaviourInstantiatorBeacon>();
    #endregion

    #region [METHODS]
    public override void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile)
    {
        base.Init(newEntity, _currentLevelReferences, _currentTile);

        currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.spawnersInLevel.Add(this);
    }

    public List<TileBehaviour> GetEmptyTilesAroundSpawner()
    {
        return currentLevelReferences.currentTileManager.myEntity.CalculateTilesInCircleWithInterior(MyEntity.currentTile, radius, false, false, false);
    }

    public void InstantiateBeacons()
    {
        List<TileBehaviour> availableTiles= GetEmptyTilesAroundSpawner();
        // Tiles that already hold a tile effect are excluded.
        availableTiles.RemoveAll(x => x.myEntity.tileEffectState != null);

        if(availableTiles.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, hence the +1: min 2 and max 4
            // give 2, 3 or 4. The clamp caps the count at the free tiles, so 4 wanted with 3 free
            // tiles gives 3.
            int numOfBeacons = Random.Range(minEnemiesToInstantiate, maxEnemiesToIntantiate + 1);
            numOfBeacons = Mathf.Clamp(numOfBeacons, 0, availableTiles.Count);

            for (int i = 0; i < numOfBeacons; i++)
            {
                if (availableTiles.Count <= 0)
                    break;

                TileBehaviour tileChosen = availableTiles[Random.Range(0, availableTiles.Count)];
                // Removing the chosen tile keeps two beacons off the same tile.
                availableTiles.Remove(tileChosen);

                currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExecuteQueueAtStart(new CommandInstantiateSpawnerBeacons(1f, currentLevelReferences, this, tileChosen));
            }
        }
    }

    public void InstantiateEnemiesInBeacons()
    {
        // Beacons only call Destroy here, not DestroyElement, so the list is not changed during
        // the loop and is cleared afterwards.
        for (int i = 0; i < instantiatedBeacons.Count; i++)
        {
            instantiatedBeacons[i].InstantiateEnemies();
        }

        instantiatedBeacons.Clear();
    }

    public void InstantiateEnemiesDirectly()
    {
        // Unlike InstantiateBeacons, tiles holding effects are not filtered out here.
        List<TileBehaviour> availableTiles = GetEmptyTilesAroundSpawner();

        if(availableTiles.Count > 0)
        {
            TileEntity tileChosen = availableTiles[Random.Range(0, availableTiles.Count)].myEntity;

            List<EnemyConfig> availableEnemies = new List<EnemyConfig>(currentLevelReferences.currentTileManager.allCurrentActEnemiesConfig);
            // This uses the same roll as the beacon: 1–99 against thresholds falling from 100.
            int random = Random.Range(1, 100);
            float currentProb = 100f;
            for (int i = 0; i < availableEnemies.Count; i++)
            {
                currentProb -= availableEnemies[i].spawnProbability;
                if (random >= currentProb)
                {
                    EnemyBehaviour enemy = Instantiate(RepresentationPool.instance.GetEnemyRepresentation(availableEnemies[i].enemyPref.iD), currentLevelReferences.currentTileManager.transform).GetComponent<EnemyBehaviour>();
                    enemy.Init(Characters.EnemyEntity.NewInstance(availableEnemies[i].enemyPref.iD), currentLevelReferences, tileChosen.GetTileCoordinates());
                    currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Add(enemy);
                    // The enemy starts unalerted and flagged to start without acting, with its
                    // model hidden until the queued spawn command.
                    enemy.myEnemyEntity.haveIBeenAlerted = false;
                    enemy.myEnemyEntity.shouldStartWithoutActing = true;
                    enemy.modelObject.SetActive(false);
                    currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandSpawnCharacter(0.7f, enemy));

                    break;
                }
            }
            if(MyEntity.currentTile != null)
            {
                tileChosen.ElementInTile = null;
            }
        }
    }

    /// <summary>
    /// A beacon's DestroyElement calls this, so a destroyed beacon is not triggered later.
    /// </summary>
    public void RemoveBeaconOnDestroy(TileElementBehaviourInstantiatorBeacon beacon)
    {
        instantiatedBeacons.Remove(beacon);
    }
    #endregion
}
