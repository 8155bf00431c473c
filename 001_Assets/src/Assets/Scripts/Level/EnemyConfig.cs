/*
 * Serializable enemy spawn entry that pairs an enemy prefab with a spawn probability and a
 * designed-enemy string. It converts to and from the backend save struct.
 */
using System;
using Characters;
using UnityEngine;

[Serializable]
public class EnemyConfig
{
    public EnemyEntity enemyPref;
    [Range(1, 100)]
    public float spawnProbability;
    public string designedEnemyString;

    public EnemyConfig(EnemyEntity _enemyPref, string _designedEnemyString,int _spawnProbability)
    {
        enemyPref = _enemyPref;
        spawnProbability = _spawnProbability;
        designedEnemyString = _designedEnemyString;
    }

    /// <summary>
    /// The saved probability is rounded to an int before construction, so a saved 37.6 comes back
    /// as 38. The prefab is rebuilt from the saved enemy ID.
    /// </summary>
    public static EnemyConfig Deserialize(Backend.SaveGameStruct_EnemyConfig saveData)
    {
        return new EnemyConfig(EnemyEntity.NewInstance(saveData.EnemyID), saveData.DesignedEnemyString, Mathf.RoundToInt(saveData.SpawnProbability));
    }

    public Backend.SaveGameStruct_EnemyConfig Serialize()
    {
        return new Backend.SaveGameStruct_EnemyConfig
        {
            EnemyID = this.enemyPref.iD,
            SpawnProbability = this.spawnProbability,
            DesignedEnemyString = designedEnemyString
        };
    }
}
