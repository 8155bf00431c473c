/*
 * Saved state of one mech: identity, custom name, colour, health, heat modifier, pilot, pack and
 * its three equipped modules.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_Mecha
    {
        public string MechaId;
        public string CustomizedMechaName;
        public uint CurrentMechaColor;
        /// <summary>
        /// Kept beside CurrentHealth because an unset int and a saved health of 0 are both 0, so
        /// CurrentHealth alone cannot tell them apart.
        /// </summary>
        public bool hasSavedHealth;
        public int CurrentHealth;
        public float BaseHeatPowerModifier;//Baremos for the Mecha to unlock more advanced heat power

        public SaveGameStruct_MechaPilot Pilot;
        public string PackId;
        public SaveGameStruct_AttackModule ModuleWeapon;
        public SaveGameStruct_AttackModule ModuleAbility;
        public SaveGameStruct_CoreModule ModuleCore;
    }
}
