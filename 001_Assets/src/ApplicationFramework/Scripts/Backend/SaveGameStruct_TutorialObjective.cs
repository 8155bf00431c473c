/*
 * Saved tutorial objective: its Guid, Id, a shown flag and challenge progress.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_TutorialObjective
    {
        public string Guid;
        public string Id;
        public bool HasBeenShown;
        public int CurrentChallengeProgress;
    }
}
