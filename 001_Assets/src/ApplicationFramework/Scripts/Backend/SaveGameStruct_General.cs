/*
 * Top-level save record implementing ISaveGameStruct; it holds lists of unlocked element ids and
 * achievement ids and nests the general statistics.
 */
using System;
using BraraVio.Unity.Runtime.Saves;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_General : ISaveGameStruct
    {
        public bool IsValid;

        public string[] UnlockedElements;

        public string[] AchievementsShowingForFirstTime;

        public SaveGameStruct_GeneralStats Stats;
    }
}
