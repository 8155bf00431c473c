/*
 * One tutorial act, held as an array of objective records.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_TutorialAct
    {
        public SaveGameStruct_TutorialObjective[] Objectives;
    }
}
