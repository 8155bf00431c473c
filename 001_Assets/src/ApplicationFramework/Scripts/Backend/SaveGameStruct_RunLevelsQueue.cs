/*
 * Four queues of level layout ids, one for each objective kind, each paired with an int position
 * that defaults to 0.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_RunLevelsQueue
    {
        public int CurrentAct;

        public string[] QueueDestroyEnemies;
        public int IndexDestroyEnemies;

        public string[] QueueDestroyObjectives;
        public int IndexDestroyObjectives;

        public string[] QueueDefendObjectives;
        public int IndexDefendObjectives;

        public string[] QueueFlee;
        public int IndexFlee;
    }
}
