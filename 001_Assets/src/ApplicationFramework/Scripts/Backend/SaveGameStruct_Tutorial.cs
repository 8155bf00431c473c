using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_Tutorial
    {
        public bool IsValid;
        public int CurrentAct;
        public bool IsTutorialRun;

        /// <summary>
        /// One entry per tutorial act, each holding that act's objectives.
        /// </summary>
        public SaveGameStruct_TutorialAct[] Acts;

        public string GuidActiveObjective;
        public string[] GuidsObjectivesInQueue;

        public string[] AlreadyInsertedObjectives;
        //these are not saved by guid because they don't have significant guids, which are only relevant for tutorial levels.
    }
}
