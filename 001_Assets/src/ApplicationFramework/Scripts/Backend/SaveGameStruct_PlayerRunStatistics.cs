/*
 * Per-run statistics: int counters, two float time totals, and arrays of per-enemy death counts
 * and unlocked item ids.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_PlayerRunStatistics
    {
        public int EnemiesKilledInRun;
        public int MaxLevelPilots;
        public int MaxLevelModules;
        public int CompletedContracts;
        public int CompletedEvents;
        public int EquippedUpgradedModules;
        public int CompletedActs;

        public int TimesVisitedTheStore;
        public int PilotsKilled;
        public float TimeInCombatInRun;
        public float TimeInNodeMap;
        public int CurrencyObtained;
        public int CurrencyAtEndOfRun;
        public int CompletedCombats;
        public int TotalPlayerTurns;
        public int ObtainedModules;

        public int TotalBuildingsDestroyed;
        /// <summary>
        /// Each element pairs an enemy type id with its death count, so deaths are grouped by type
        /// rather than recorded one per kill.
        /// </summary>
        public SaveGameStruct_EnemyDeadInLevelInfo[] EnemyDeadInLevelInfo;

        public string[] UnlockedItemsIDsInRun;
    }
}
