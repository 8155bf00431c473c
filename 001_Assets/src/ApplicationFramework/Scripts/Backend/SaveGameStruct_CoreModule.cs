/*
 * Serializable core module record, with the same identity and level fields as the attack module
 * record but no ProjectileVelocity.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_CoreModule
    {
        public string Guid; //UUID
        public string ModuleId;
        public int ModuleLevel;
    }
}
