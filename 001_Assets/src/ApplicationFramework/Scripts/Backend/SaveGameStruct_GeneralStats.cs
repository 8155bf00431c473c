/*
 * Long-lived player statistics stored as a flat set of flags, int counters and a few strings,
 * nested in SaveGameStruct_General.Stats.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_GeneralStats
    {
        /// <summary>
        /// default(SaveGameStruct_GeneralStats) leaves this false; SaveGameStruct_General has its
        /// own separate IsValid, so the two flags are set independently.
        /// </summary>
        public bool IsValid;

        public bool hasPlayedOnce;
        public bool hasPlayedTheFirstRun;
        public bool hasCompletedTheFullGameOnce;

        /// <summary>
        /// Counters are plain int fields; C# arithmetic is unchecked by default, so incrementing
        /// past int.MaxValue wraps to a negative number.
        /// </summary>
        public int boughtModulesInStore;
        public int acceptedContracts;
        public int completedContracts;

        public int timesCompletedFistAct;
        public int timesCompletedSecondAct;
        public int timesCompletedThirdAct;

        public int timesKilledFirstBoss;
        public int timesKilledSecondBoss;
        public int timesKilledFinalBoss;

        public int runsPlayed;

        public int timesOverheatedMechs;
        public int timesCoolingMechs;
        public int timesOverheatedEnemies;
        public int tilesWalked;

        public int icePlanetsCompleted;
        public int desertPlanetsCompleted;
        public int acidPlanetsCompleted;

        public int killAllCombatsCompleted;
        public int destroyObjectivesCombatsCompleted;
        public int protectObjectivesCombatsCompleted;
        public int fleeObjectivesCombatsCompleted;

        public int timesEquippedAModule;
        public int enemiesKilled;
        public int adjacentEnemiesKilled;
        /// <summary>
        /// Unlike the neighbouring counters this is a string array, which is null in a default
        /// value, so readers must handle null before indexing it.
        /// </summary>
        public string[] nonKilledEnemiesTypes;
        public int creditsUsedInModulesInStore;
        public int obtainedCredits;
        public int completedEvents;
        public int healInStores;
        public int additionalHeatDamageDone;
        public int coolingDone;
        public int warCrimesDone;
        public string lastIsaacEventID;
    }
}
