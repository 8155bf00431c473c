/*
 * Plain data holders for per-act map and combat tuning: layer counts, node-type percentages, biome
 * probabilities, enemy and reward values, and the objective and level-module weight pairs. The
 * Header attributes only group fields in the Unity inspector. MapGeneratorEntity copies
 * weightObjectivesList into its own list, so both lists share the WeightObjectives objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapSettingsActs
{
    [Header("No tienen en cuenta la primera y la última layer")]
    public int minNumberOfLayers;
    public int maxNumberOfLayers;

    [Header("PercentajeNodeType")]
    public int eventNodePercentaje;
    public int storeNodePercentaje;

    [Header("LayerNodes")]
    public int soonestLayerEventNode;
    public int minDistanceLayerEventNode;
    public int maxDistanceLayerEventNode;

    public int soonestLayerStoreNode;
    public int minDistanceLayerStoreNode;
    public int maxDistanceLayerStoreNode;

    [Header("BIOME")]
    public float snowProbability;
    public float desertProbability;
    public float grassProbability;
    public float lavaProbability;

    [Header("OBJECTIVES")]
    public List<WeightObjectives> weightObjectivesList;

    [Header("LAYOUT BASE")]


    [Header("ENEMY TYPES")]
    public List<EnemyConfig> enemyConfigAct;
    public int tilesPerEnemyVariety;
    public int maxEnemyVarietyInLevel;
    public int minPercentajeEnemiesInLevel;
    public int minPercentajeObjectivesInLevel;
    public int modifierPerLevelCompleted;
    public int modifierPerMechaDeath;
    public int middlePointmodifierPerHealthMean;
    public int middlePointmodifierPerLevelModulesMean;
    public int extraEnemyHealthPerAct;
    public int extraEnemyDamagePerAct;
    public float turnsPerEnemy;
    public float turnsPerTile;

    public int percentajeWeapon;
    public int percentajeSpecialAbility;
    public int percentajeCore;

    public List<WeightLevelModule> weightModuleLevel;

    [Header("Combat Rewards")]
    public int levelCompletedCurrencyReward;
    public int levelEnemyKilledCurrencyReward;
    public int levelRewardPerOptimalTurn;
    public int levelCompletedExperienceReward;
    public int levelEnemyKilledExperienceReward;
    public int maxNumberOfModulesPerCombat;

    //PUNITIVE CURRENCY
    public int buildingDestroyedMoney;
    public int buildingDestroyedLessHealth;
}

/// <summary>
/// Weight for one combat objective type, plus the amount RebalanceObjectiveWeights takes from it
/// when it is chosen.
/// </summary>
public class WeightObjectives
{
    public WeightObjectives(int _weight, int _weightToRepart, RunNodeTypeCombat.ObjectiveType _objective) { weight = _weight;  weightToRepart = _weightToRepart; objective = _objective; }

    /// <summary>
    /// Saved floats go through int casts, so a saved weight of 12.5 comes back as 12; the objective
    /// type goes from uint to int to the enum.
    /// </summary>
    public WeightObjectives(Backend.SaveGameStruct_MapGeneratorObjectiveWeight saveData) : this((int)saveData.Weight, (int)saveData.WeightToDivide, (RunNodeTypeCombat.ObjectiveType)(int)saveData.ObjectiveType) { }

    public float weight;
    public float weightToRepart;
    public RunNodeTypeCombat.ObjectiveType objective;

    /// <summary>
    /// A negative amount lowers the weight, and no range is enforced.
    /// </summary>
    public void AddWeight(float _weightAdded)
    {

        weight += _weightAdded;
    }

    /// <summary>
    /// Writes the live float values without rounding; the objective enum is stored as its integer
    /// value cast to uint.
    /// </summary>
    public Backend.SaveGameStruct_MapGeneratorObjectiveWeight Serialize()
    {
        return new Backend.SaveGameStruct_MapGeneratorObjectiveWeight()
        {
            Weight = weight,
            WeightToDivide = weightToRepart,
            ObjectiveType = (uint)(int)objective,
        };
    }
}

/// <summary>
/// Pairs a level with a percentage; nothing here checks either value.
/// </summary>
public class WeightLevelModule
{
    public WeightLevelModule(float _percentage, int _level) { percentaje = _percentage; level = _level; }
    public float percentaje;
    public int level;
}
