/*
 * One enemy option for a node: its id, a spawn probability and a DesignedEnemyString.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_EnemyConfig
    {
        public string EnemyID;
        public float SpawnProbability;
        public string DesignedEnemyString;
    }
}
