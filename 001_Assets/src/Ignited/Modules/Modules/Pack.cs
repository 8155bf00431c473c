/*
 * Describes a pack as three module ids plus unlock info, and turns that description into live
 * module entities. PackData is the fixed description. PackEntity builds a weapon module, an
 * ability attack module and a core module from those ids through the modules' own factories. A
 * static id-to-constructor map creates packs by id.
 */
using System.Collections.Generic;
using Backend;
using Entities.LevelUpPerks;

namespace Modules
{
    public class PackData : IUnlockable
    {
        public readonly string ID;
        public readonly string WeaponModuleId;
        public readonly string AbilityModuleId;
        public readonly string CoreModuleId;
        public string packHowToUnlockDescription;
        /// <summary>
        /// Defaults to 0 when the constructor gets no value.
        /// </summary>
        private readonly int achievementHowToUnlock;

        public IgnitedSteelUnlocks.UnlockType UnlockableType => IgnitedSteelUnlocks.UnlockType.Pack;

        public PackData(string id, string weaponModuleId, string abilityModuleId, string coreModuleId, string packHowToUnlockDescription = null, int achievementHowToUnlock = 0)
        {
            ID = id;
            WeaponModuleId = weaponModuleId;
            AbilityModuleId = abilityModuleId;
            CoreModuleId = coreModuleId;
            this.packHowToUnlockDescription = packHowToUnlockDescription;
            this.achievementHowToUnlock = achievementHowToUnlock;
        }

        public string GetID()
        {
            return ID;
        }
        public string GetName()
        {
            // PackData stores no name, so the ID doubles as the name.
            return ID;
        }
        
        public virtual int PackAchievementHowToUnlock()
        {
            return achievementHowToUnlock;
        }
    }

    public class PackEntity
    {
        public readonly string ID;
        public readonly PackData Data;
        public AttackModuleEntity weaponPack;    
        public AttackModuleEntity abilityPack;
        public CoreModuleEntity corePack;
        
        public PackEntity(PackData data)
        {
            ID = data.ID;
            Data = data;
            // Both attack slots come from the same AttackModuleEntity factory; only the id
            // differs.
            weaponPack = AttackModuleEntity.NewInstance(data.WeaponModuleId);
            abilityPack = AttackModuleEntity.NewInstance(data.AbilityModuleId);
            corePack = CoreModuleEntity.NewInstance(data.CoreModuleId);       
        }
        
        public int PackAchievementHowToUnlock()
        {
            return Data.PackAchievementHowToUnlock();
        }



        /// <summary>
        /// Builds a fresh entity from the same data with new module instances; nothing from this
        /// entity's current modules is passed along.
        /// </summary>
        public PackEntity NewInstance()
        {
            return new PackEntity(Data);
        }

        private delegate PackEntity ConstructorMethod();

        private static Dictionary<string, ConstructorMethod> _factory = new Dictionary<string, ConstructorMethod>
        {
            {ShockPack.DATA.ID, ShockPack.New},
            {PyroPack.DATA.ID, PyroPack.New },
            {HealerPack.DATA.ID, HealerPack.New },
            {RangePack.DATA.ID, RangePack.New },
            {TankPack.DATA.ID, TankPack.New },
            {HunterPack.DATA.ID, HunterPack.New },
            {CloseQuarterCombatPack.DATA.ID, CloseQuarterCombatPack.New },
            {IceRayPack.DATA.ID, IceRayPack.New },
            {TutorialPack.DATA.ID, TutorialPack.New },
        };
        
        /// <summary>
        /// Unlike the instance overload, this looks the pack up by id; an unknown id throws
        /// KeyNotFoundException.
        /// </summary>
        public static PackEntity NewInstance(string packId)
        {
            return _factory[packId]();
        }
    }
}
