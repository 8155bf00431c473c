/*
 * Tracks counters for a single run, such as kills, combats, contracts, events, turns, currency and
 * time spent in combat and on the node map, and converts them to and from a
 * SaveGameStruct_PlayerRunStatistics. Gameplay code calls the AddOne…, Update… and Set… methods as
 * things happen. Several of them also forward the same event to the master controller's
 * playerStatistics or try to unlock an achievement, so one call updates both the run and that
 * wider record. Serialize and Deserialize mirror each other field by field, turning the
 * enemy-death dictionary and the unlocked-item list into arrays.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Backend;
using UnityEngine;

public class PlayerRunStatistics
{
    /// <summary>
    /// Keyed by enemy type ID and kept out of XML serialization, since XmlSerializer does not
    /// handle dictionaries. It is saved through Serialize as an array instead, and on load its keys
    /// are rebuilt from each entry's EnemyDeadTypeID.
    /// </summary>
    [XmlIgnore]
    public readonly Dictionary<string, EnemyDeadInLevelInfo> deadEnemiesInRun = new Dictionary<string, EnemyDeadInLevelInfo>();

    /// <summary>
    /// Also kept out of XML; Serialize copies it into a string array in list order, and Deserialize
    /// rebuilds it in that order.
    /// </summary>
    [XmlIgnore]
    public readonly List<string> unlockedItemsIDsInRun = new List<string>();

    public int enemiesKilledInRun;
    public int maxLevelPilots;
    public int maxLevelModules;

    public int completedContracts;
    public int completedEvents;
    public int equippedUpgradedModules;
    public int completedActs;
    public int timesVisitedTheStore;
    public int pilotsKilled;

    /// <summary>
    /// Seconds of unscaled time, added frame by frame by UpdateTimeInCombat and
    /// UpdateTimeInNodeMap; both feed TimeInRunSeconds.
    /// </summary>
    public float timeInCombatInRun;
    public float timeInNodeMap;
    public int currencyObtained;
    public int currencyAtEndOfRun;

    public int completedCombats;
    public int totalPlayerTurns;
    public int obtainedModules;
    public int totalBuildingsDestroyed;

    public SaveGameStruct_PlayerRunStatistics Serialize()
    {
        List<EnemyDeadInLevelInfo> enemyDeadInLevelInfos = new List<EnemyDeadInLevelInfo>();

        // Only the values are written. Deserialize takes each key back from the entry's
        // EnemyDeadTypeID, so that ID must match the key it was stored under for the round trip to
        // rebuild the same map.
        enemyDeadInLevelInfos.AddRange(deadEnemiesInRun.Values);

        SaveGameStruct_EnemyDeadInLevelInfo[] serialisedEnemyDeadInLevelInfos = new SaveGameStruct_EnemyDeadInLevelInfo[enemyDeadInLevelInfos.Count];

        for (int index = 0; index < enemyDeadInLevelInfos.Count; index++)
        {
            serialisedEnemyDeadInLevelInfos[index] = enemyDeadInLevelInfos[index].Serialize();
        }

        string[] serialisedItemIds = new string[unlockedItemsIDsInRun.Count];
        for (int i = 0; i < unlockedItemsIDsInRun.Count; i++)
        {
            serialisedItemIds[i] = unlockedItemsIDsInRun[i];
        }

        return new SaveGameStruct_PlayerRunStatistics()
        {
            EnemiesKilledInRun = enemiesKilledInRun,
            MaxLevelPilots = maxLevelPilots,
            MaxLevelModules = maxLevelModules,

            CompletedContracts = completedContracts,
            CompletedEvents = completedEvents,
            EquippedUpgradedModules = equippedUpgradedModules,
            CompletedActs = completedActs,
            TimesVisitedTheStore = timesVisitedTheStore,
            PilotsKilled = pilotsKilled,
            TimeInCombatInRun = timeInCombatInRun,
            TimeInNodeMap = timeInNodeMap,
            CurrencyObtained = currencyObtained,
            CurrencyAtEndOfRun = currencyAtEndOfRun,

            CompletedCombats = completedCombats,
            TotalPlayerTurns = totalPlayerTurns,
            ObtainedModules = obtainedModules,
            TotalBuildingsDestroyed = totalBuildingsDestroyed,

            EnemyDeadInLevelInfo = serialisedEnemyDeadInLevelInfos,
            UnlockedItemsIDsInRun = serialisedItemIds
        };
    }

    public void Deserialize(SaveGameStruct_PlayerRunStatistics saveData)
    {
        enemiesKilledInRun = saveData.EnemiesKilledInRun;
        maxLevelPilots = saveData.MaxLevelPilots;
        maxLevelModules = saveData.MaxLevelModules;
        completedContracts = saveData.CompletedContracts;
        completedEvents = saveData.CompletedEvents;
        equippedUpgradedModules = saveData.EquippedUpgradedModules;
        completedActs = saveData.CompletedActs;
        timesVisitedTheStore = saveData.TimesVisitedTheStore;
        pilotsKilled = saveData.PilotsKilled;
        timeInCombatInRun = saveData.TimeInCombatInRun;
        timeInNodeMap = saveData.TimeInNodeMap;
        currencyObtained = saveData.CurrencyObtained;
        currencyAtEndOfRun = saveData.CurrencyAtEndOfRun;
        completedCombats = saveData.CompletedCombats;
        totalPlayerTurns = saveData.TotalPlayerTurns;
        obtainedModules = saveData.ObtainedModules;
        totalBuildingsDestroyed = saveData.TotalBuildingsDestroyed;

        // Cleared even when the save holds no array, so a null entry in the save loads as an empty
        // map instead of keeping earlier contents.
        deadEnemiesInRun.Clear();

        if (saveData.EnemyDeadInLevelInfo != null)
        {
            for (int i = 0; i < saveData.EnemyDeadInLevelInfo.Length; i++)
            {
                SaveGameStruct_EnemyDeadInLevelInfo serialisedEnemyDeadInLevelInfo = saveData.EnemyDeadInLevelInfo[i];

                // Dictionary.Add throws ArgumentException if two saved entries share an
                // EnemyDeadTypeID.
                deadEnemiesInRun.Add(serialisedEnemyDeadInLevelInfo.EnemyDeadTypeID, new EnemyDeadInLevelInfo(serialisedEnemyDeadInLevelInfo));
            }
        }

        unlockedItemsIDsInRun.Clear();

        if (saveData.UnlockedItemsIDsInRun != null)
        {
            for (int i = 0; i < saveData.UnlockedItemsIDsInRun.Length; i++)
            {
                unlockedItemsIDsInRun.Add(saveData.UnlockedItemsIDsInRun[i]);
            }
        }
    }

    /// <summary>
    /// Each time is floored before adding, so fractions are dropped per part: 10.7 s in combat and
    /// 20.6 s on the map give 10 + 20 = 30, not 31.
    /// </summary>
    public int TimeInRunSeconds => (Mathf.FloorToInt(timeInCombatInRun) + Mathf.FloorToInt(timeInNodeMap));

    public void AddOneCompletedAct()
    {
        completedActs++;
    }

    /// <summary>
    /// Counts the combat for this run, then reads the current tile manager's biome and the level's
    /// objective and bumps the matching master-controller counters. A biome other than Desert, Snow
    /// or Acid, or an objective other than the four handled, adds only to the run count.
    /// </summary>
    public void AddOneCompletedCombat(LevelReferences levelReferences)
    {
        completedCombats++;

        RepresentationPool.BiomeType biomeType = levelReferences.currentTileManager.currentBiomeMap;
        RunNodeTypeCombat.ObjectiveType objectiveType = levelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective;

        if (biomeType == RepresentationPool.BiomeType.Desert)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneDesertPlanetCompleted();
        }
        else if (biomeType == RepresentationPool.BiomeType.Snow)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneSnowPlanetCompleted();
        }
        else if (biomeType == RepresentationPool.BiomeType.Acid)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneAcidPlanetCompleted();
        }

        if (objectiveType == RunNodeTypeCombat.ObjectiveType.DestroyAll)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneKillAllCombatCompleted();
        }
        else if (objectiveType == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneDestroyObjectiveCombatCompleted();
        }
        else if (objectiveType == RunNodeTypeCombat.ObjectiveType.Defend)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneProtectObjectivesCombatCompleted();
        }
        else if (objectiveType == RunNodeTypeCombat.ObjectiveType.Flee)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneFleeObjectiveCombatCompleted();
        }
    }

    public void AddOneEnemyKilled()
    {
        enemiesKilledInRun++;

        // Tried on every kill; whether the achievement unlocks is decided inside
        // IgnitedSteelAchievements.TryToUnlock.
        IgnitedSteelAchievements.TryToUnlock("ach_kill50InRun_ID");
    }

    public void AddOneMaxLevelPilot() 
    {
        maxLevelPilots++;

        IgnitedSteelAchievements.TryToUnlock("ach_maxLevelPilot_ID");
    }

    public void RemoveOneMaxLevelPilot()
    {
        // No floor at zero; a call without a matching AddOneMaxLevelPilot takes the count below
        // zero.
        maxLevelPilots--;
    }

    public void AddOneMaxLevelModules()
    {
        maxLevelModules++;
    }

    public void AddOneCompletedContract()
    {
        // The master controller's playerStatistics is updated alongside this run's count, so both
        // records move together for every contract.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneCompletedContract();
        completedContracts++;
        IgnitedSteelAchievements.TryToUnlock("ach_3ActiveRewards_ID");
    }

    public void AddOneCompletedEvent()
    {
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneCompletedEvent();
        completedEvents++;
    }

    public void AddOneEquippedUpgradedModules()
    {
        equippedUpgradedModules++;
    }

    public void AddOneTimeVisitedStore()
    {
        timesVisitedTheStore++;
    }

    public void AddOnePilotKilled()
    {
        pilotsKilled++;
    }

    public void UpdateTimeInCombat()
    {
        // Adds one frame's unscaled delta, so it has to be called once per frame while in combat.
        // Because it ignores Time.timeScale, time keeps counting when the game is slowed or
        // stopped through timeScale.
        timeInCombatInRun += Time.unscaledDeltaTime;
    }

    public void UpdateTimeInNodeMap()
    {
        timeInNodeMap += Time.unscaledDeltaTime;
    }

    public void AddCurrencyObtained(int quantity) 
    {
        // Also reached from InventoryEntity.AddCurrency. InventoryEntity.RemoveCurrency does not
        // call back here, so this stays a running total of gains only.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddObtainedCredits(quantity);
        currencyObtained += quantity;
    }

    public void SetCurrencyAtEndOfRun(int quantity) 
    {
        // Overwrites rather than adds, so the last call wins.
        currencyAtEndOfRun = quantity;
    }

    public void AddOnePlayerTurn()
    {
        totalPlayerTurns++;
    }

    public void AddOneObtainedModule()
    {
        obtainedModules++;
    }

    public void AddOneBuildingDestroyed() 
    {
        totalBuildingsDestroyed++;
    }
}
