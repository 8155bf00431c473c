/*
 * Pairs an enemy type id with how many of that type died.
 */
using System;

namespace Backend
{
    [Serializable]

    public struct SaveGameStruct_EnemyDeadInLevelInfo
    {
        public string EnemyDeadTypeID;
        public int DeadCount;
    }
}
