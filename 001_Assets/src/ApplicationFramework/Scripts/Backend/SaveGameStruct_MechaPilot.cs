/*
 * Saved pilot data: id, custom name, level, experience points and a list of perk ids.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_MechaPilot
    {
        public string PilotId; //for RunManager
        public string CustomizedPilotName; //for AccountManager
        public int PilotLevel;
        public int ExperiencePoints;
        public string[] PilotPerks;
    }
}
