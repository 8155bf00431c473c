/*
 * Serializable record of one attack module: its Guid, ModuleId, level and projectile velocity.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_AttackModule
    {
        public string Guid; //UUID
        public string ModuleId;
        public int ModuleLevel;
        public float ProjectileVelocity;
    }
}
