/*
 * Saved state of the run's node map: the layered node graph, event ids and weights for the act,
 * objective weights and integer cloud types.
 */
using System;
using BraraVio.UnityProject.DataStructures;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_MapGenerator
    {
        public int CurrentMapSetting;
        public SaveGameStruct_MapGeneratorLayer[] NodeLayers;

        public string[] GuidsEventsToLoadInThisAct;
        public SaveGameStruct_MapGeneratorEventWeight[] AllEventsUnlockedForThisRun;

        public SaveGameStruct_MapGeneratorObjectiveWeight[] ObjectiveWeights;

        public int[] SpaceCloudsTypes;
    }
}
