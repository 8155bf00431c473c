/*
 * Run inventory: current run currency, arrays of weapon, ability and core module records, and a
 * flag plus a list of ids for new hangar modules.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_Inventory
    {
        public int CurrentRunCurrency;
        public SaveGameStruct_AttackModule[] Weapons;
        public SaveGameStruct_AttackModule[] Abilities;
        public SaveGameStruct_CoreModule[] Cores;
        public bool IsNewModuleInHangar;
        public string[] NewModulesInHangar;
    }
}
