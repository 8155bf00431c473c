/*
 * Damageable beacon placed by a spawner. Init registers it in the spawner's instantiatedBeacons
 * list and points the spawner's camera at it; with no spawner, the level's own camera is used.
 * When the spawner triggers it, it rolls one enemy type from the act's spawn probabilities, spawns
 * that enemy on its own tile, and removes itself. Destroying it unregisters it from the spawner.
 */
#region [Namespaces]
using System.Collections.Generic;
using Characters.Enemies;
using UnityEngine;
#endregion
public class TileElementBehaviourInstantiatorBeacon : TileElementBehaviourDamageable
{
    #region [METHODS]
    private TileElementBehaviourSpawner spawner;

    public void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile, TileElementBehaviourSpawner _spawner)
    {
        base.Init(newEntity, _currentLevelReferences, _currentTile);

        spawner = _spawner;

        spawner?.instantiatedBeacons.Add(this);
        spawner?.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(this.gameObject, 3f);

        if(spawner == null)
        {
            _currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(this.gameObject, 3f);
        }
    }

    public override void DestroyElement()
    {
        // Unlike the base DestroyElement, this leaves no debris and runs no objective, stats or
        // game-end checks.
        spawner?.RemoveBeaconOnDestroy(this);
        Instantiate(RepresentationPool.instance.fx_buildingDestroyed, MyEntity.currentTile.transform);
        SoundManager.Instance.PlaySound("Building_destroyed_sound", false);

        if (MyEntity.currentTile != null)
        {
            MyEntity.currentTile.myEntity.ElementInTile = null;
        }

        Destroy(this.gameObject);
    }

    public void InstantiateEnemies()
    {
        List<EnemyConfig> availableEnemies = new List<EnemyConfig>(currentLevelReferences.currentTileManager.allCurrentActEnemiesConfig);
        // The integer Random.Range excludes its upper bound, so the roll is 1–99. currentProb
        // falls from 100 by each enemy's spawnProbability, and the first enemy whose threshold the
        // roll reaches is chosen. With 30 and 70 the thresholds are 70 and 0, so a roll of 80
        // picks the first enemy and 50 the second. If the probabilities sum to 50 (thresholds 70
        // and 50), a roll of 20 picks nothing.
        int random = UnityEngine.Random.Range(1, 100);
        float currentProb = 100f;
        for (int i = 0; i < availableEnemies.Count; i++)
        {
            currentProb -= availableEnemies[i].spawnProbability;
            if (random >= currentProb)
            {
                EnemyBehaviour enemy = Instantiate(RepresentationPool.instance.GetEnemyRepresentation(availableEnemies[i].enemyPref.iD), currentLevelReferences.currentTileManager.transform).GetComponent<EnemyBehaviour>();
                enemy.Init(Characters.EnemyEntity.NewInstance(availableEnemies[i].enemyPref.iD), currentLevelReferences, MyEntity.currentTile.myEntity.GetTileCoordinates());
                currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Add(enemy);
                // The enemy starts alerted with its model hidden, and its appearance is handed to
                // the queued CommandSpawnCharacter.
                enemy.myEnemyEntity.haveIBeenAlerted = true;
                enemy.modelObject.SetActive(false);
                currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandSpawnCharacter(0.7f, enemy));

                break;
            }
        }

        // The beacon is consumed whether or not an enemy was chosen.
        if (MyEntity.currentTile != null)
        {
            MyEntity.currentTile.myEntity.ElementInTile = null;
        }

        Destroy(this.gameObject);
    }
    #endregion
}
