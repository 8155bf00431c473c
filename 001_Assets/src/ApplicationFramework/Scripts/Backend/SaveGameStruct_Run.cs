/*
 * Top-level save record for a run in progress, implementing ISaveGameStruct and nesting inventory,
 * statistics, mechs, map, contracts, level queue and tutorial data. Nested structs are copied on
 * assignment, but the arrays inside them are shared between the copies.
 */
using System;
using BraraVio.Unity.Runtime.Saves;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_Run : ISaveGameStruct
    {
        public bool IsValid;
        /// <summary>
        /// An act number is also held in LevelLayoutQueue.CurrentAct and TutorialData.CurrentAct;
        /// the three are separate fields and are not linked to each other.
        /// </summary>
        public int CurrentAct;
        public int MaxActs;
        public uint CurrentRunManagerState;
        public SaveGameStruct_Inventory Inventory;
        public SaveGameStruct_PlayerRunStatistics PlayerRunStatistics;
        public SaveGameStruct_Mecha[] Mechas;
        public SaveGameStruct_MapGenerator MapGenerator;
        public SaveGameStruct_Contracts Contracts;
        public SaveGameStruct_RunLevelsQueue LevelLayoutQueue;

        public string[] PilotsAlreadyRequestedJoiningMidRun;

        public int[] SkyboxIndices;

        public string[] GuidsNodesAlreadyShowed;

        public string[] GuidsNodesSelectedDuringAct;
        public string GuidCurrentNode;
        public SaveGameStruct_Tutorial TutorialData;
        public bool IsOnUIRewardMenu;
    }
}
