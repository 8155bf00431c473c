/*
 * Holds one in-memory registry of every item the player can unlock: events, pilots, packs and
 * modules, each stored under its own ID with a locked or unlocked flag. Init must run before any
 * query, because it empties the registry and re-registers every item with its starting state;
 * CleanUp empties it again. Unlock and Block flip one flag by ID. The getters scan the whole
 * registry and filter by category and unlock state, and for modules also by module type.
 */
using System;
using System.Collections.Generic;
using Modules;

namespace Backend
{
    public static class IgnitedSteelUnlocks
    {
        /// <summary>
        /// The category of each entry is taken from the item's own UnlockableType when it is
        /// registered. That value, not the section comments in Init, decides which getter returns
        /// the item.
        /// </summary>
        public enum UnlockType
        {
            Event,
            Pilot,
            Pack,
            Module
        }

        /// <summary>
        /// One mutable record per registered item. Because it is a class, the object GetEntry
        /// returns is the stored one, so changing its IsUnlocked changes the registry directly.
        /// </summary>
        public class UnlockableEntry
        {
            public UnlockType Type;
            public IUnlockable Unlockable;
            public bool IsUnlocked;
        }

        /// <summary>
        /// Keyed by IUnlockable.GetID(), with one entry per ID. It is static, so its state lasts
        /// for the whole process until CleanUp or the next Init clears it.
        /// </summary>
        private static readonly Dictionary<string, UnlockableEntry> _unlockables = new Dictionary<string, UnlockableEntry>();

        public static void Init()
        {
            // Clearing first lets Init run again without Add throwing for IDs still present from
            // the previous call.
            _unlockables.Clear();

            // Register Events for possibility to unlock.
            InitUnlockable(Events.Event01AsteroidesMina.WEIGHT_DATA, true);
            InitUnlockable(Events.Event14AyudaEnCombate.WEIGHT_DATA, true);
            InitUnlockable(Events.Event24BioingenieriaMilitar.WEIGHT_DATA, true);
            InitUnlockable(Events.Event25ElEnemigoDeMiEnemigo.WEIGHT_DATA, true);
            InitUnlockable(Events.Event30ElTrilero.WEIGHT_DATA, true);
            InitUnlockable(Events.Event34SondaEspacial.WEIGHT_DATA, true);
            InitUnlockable(Events.Event35CajaMisteriosa.WEIGHT_DATA, true);
            InitUnlockable(Events.Event36InspeccionTecnica.WEIGHT_DATA, true);
            InitUnlockable(Events.Event38ACaballoRegalado.WEIGHT_DATA, true);
            InitUnlockable(Events.Event39HorizonteFinal.WEIGHT_DATA, true);
            InitUnlockable(Events.Event40ElArtefacto.WEIGHT_DATA, true);
            InitUnlockable(Events.Event41LluviaDeEstrellas.WEIGHT_DATA, true);
            InitUnlockable(Events.Event42MensajesDeOdio.WEIGHT_DATA, true);
            InitUnlockable(Events.Event43ElPrecioDeUnClon.WEIGHT_DATA, true);
            InitUnlockable(Events.Event44PaqueteDeAyuda.WEIGHT_DATA, true);
            InitUnlockable(Events.Event45NoTeFiesDeUnRobot.WEIGHT_DATA, true);
            InitUnlockable(Events.Event02Sospechas.WEIGHT_DATA, true);
            InitUnlockable(Events.Event03Tiroteo.WEIGHT_DATA, true);
            InitUnlockable(Events.Event05InformacionEnemiga.WEIGHT_DATA, true);
            // This event is registered locked, while every other event here starts unlocked. It
            // only becomes available through Unlock.
            InitUnlockable(Events.Event10IsaacInder02.WEIGHT_DATA, false);
            InitUnlockable(Events.Event09IsaacInder01.WEIGHT_DATA, true);
            InitUnlockable(Events.Event19Comunicaciones.WEIGHT_DATA, true);
            InitUnlockable(Events.Event22VertederoEspacial.WEIGHT_DATA, true);
            InitUnlockable(Events.Event28RestosMecanicos.WEIGHT_DATA, true);

            
            InitUnlockable(Events.Event04Refrigeracion.WEIGHT_DATA, true);
            InitUnlockable(Events.Event06MantenimientoFallido.WEIGHT_DATA, true);
            InitUnlockable(Events.Event07ArmamentoEnemigo.WEIGHT_DATA, true);
            InitUnlockable(Events.Event13ControlFronterizo.WEIGHT_DATA, true);
            InitUnlockable(Events.Event16PiratasEspaciales.WEIGHT_DATA, true);
            InitUnlockable(Events.Event17EntreNosotros.WEIGHT_DATA, true);
            InitUnlockable(Events.Event18AltoVoltaje.WEIGHT_DATA, true);
            InitUnlockable(Events.Event20Megacorporacion.WEIGHT_DATA, true);
            InitUnlockable(Events.Event31ElCGuevara01.WEIGHT_DATA, true);
            InitUnlockable(Events.Event08MaldicionDeCassandra.WEIGHT_DATA, true);
            InitUnlockable(Events.Event15ElImperioDecadente.WEIGHT_DATA, true);
            InitUnlockable(Events.Event21NebulosaMisteriosa.WEIGHT_DATA, true);
            InitUnlockable(Events.Event27ContactosEnLaFaseRem.WEIGHT_DATA, true);
            InitUnlockable(Events.Event29HastaQueSeTermineElToner.WEIGHT_DATA, true);
            InitUnlockable(Events.Event33ImpresionFallida.WEIGHT_DATA, true);
            InitUnlockable(Events.Event37FusionDelNucleo.WEIGHT_DATA, true);

            // Register Pilots
            InitUnlockable(GenericPilotEntity.DATA, true);

            // Only the generic pilot and this one start unlocked. Every pilot after it must go
            // through Unlock before GetUnlockedPilots returns it.
            InitUnlockable(IgretPilotEntity.DATA, true);
            InitUnlockable(SamJehutyPilotEntity.DATA, false);

            InitUnlockable(MarcoAznablePilotEntity.DATA, false);
            InitUnlockable(ADAPilotEntity.DATA, false);
            InitUnlockable(NoahBakerPilotEntity.DATA, false);
            InitUnlockable(AaliyahPilotEntity.DATA, false);
            
            InitUnlockable(HayasePilotEntity.DATA, false);
            InitUnlockable(LiuMinPilotEntity.DATA, false);
            InitUnlockable(EdiAsajuPilotEntity.DATA, false);
            InitUnlockable(SilverDingoPilotEntity.DATA, false);
            InitUnlockable(IsaacPilotEntity.DATA, false);
            InitUnlockable(HidachiPilotEntity.DATA, false);
            
            // Register Packs
            InitUnlockable(ShockPack.DATA, true);
            InitUnlockable(PyroPack.DATA, true);
            InitUnlockable(HealerPack.DATA, true);

            // The Shock, Pyro and Healer packs start unlocked, and these five start locked.
            InitUnlockable(RangePack.DATA, false);
            InitUnlockable(TankPack.DATA, false);
            InitUnlockable(HunterPack.DATA, false);
            InitUnlockable(CloseQuarterCombatPack.DATA, false);
            InitUnlockable(IceRayPack.DATA, false);

            // Register Weapons
            InitUnlockable(RifleWeaponEntity.DATA, true);
            InitUnlockable(ShotgunWeaponEntity.DATA, true);
            InitUnlockable(SniperWeaponEntity.DATA, true);
            InitUnlockable(GrenadeLauncherWeaponEntity.DATA, true);
            InitUnlockable(MachineGunWeaponEntity.DATA, true);
            InitUnlockable(FireMongerWeaponEntity.DATA, true);
            InitUnlockable(RailGunWeaponEntity.DATA, true);
            InitUnlockable(MissileLauncherWeaponEntity.DATA, true);
            InitUnlockable(ProtonGunWeaponEntity.DATA, true);

            // Unlike the nine weapons above, the weapons from here on start locked.
            InitUnlockable(AtomicCannonWeaponEntity.DATA, false);
            InitUnlockable(AtomicHeavyMGunWeaponEntity.DATA, false);
            InitUnlockable(AtomicRepeaterWeaponEntity.DATA, false);
            InitUnlockable(LaserCannonWeaponEntity.DATA, false);
            InitUnlockable(SwordWeaponEntity.DATA, false);
            InitUnlockable(DoubleCannonWeaponEntity.DATA, false);
            InitUnlockable(IcePiercerWeaponEntity.DATA, false);

            // Register Abilities
            InitUnlockable(SpaceWarperAbilityEntity.DATA, true);
            InitUnlockable(SteelAttractorAbilityEntity.DATA, true);
            InitUnlockable(EmergencyDronAbilityEntity.DATA, true);
            InitUnlockable(BallisticShieldAbilityEntity.DATA, true);
            InitUnlockable(CineticPunchAbilityEntity.DATA, true);
            InitUnlockable(FlameThrowerAbilityEntity.DATA, true);
            InitUnlockable(RemoteTurretAbilityEntity.DATA, true);

            // The first seven abilities start unlocked, and these four start locked.
            InitUnlockable(HeatAbsorberAbilityEntity.DATA, false);
            InitUnlockable(PropulsionGauntletAbilityEntity.DATA, false);
            InitUnlockable(TargetRifleAbilityEntity.DATA, false);
            InitUnlockable(CoolAbilityEntity.DATA, false);

            // Register Propulsors
            InitUnlockable(BasicEngine.DATA, true);
            InitUnlockable(BasicEngineVariation1.DATA, true);
            InitUnlockable(LightEngine.DATA, true);
            InitUnlockable(LightEngineVariation1.DATA, true);
            InitUnlockable(SupportEngine.DATA, true);
            InitUnlockable(SupportEngineVariation1.DATA, true);
            InitUnlockable(BasicEngineVariation2.DATA, true);
            InitUnlockable(LightEngineVariation2.DATA, true);
            InitUnlockable(SupportEngineVariation2.DATA, true);

            // The nine basic, light and support engines start unlocked. Only the tank engine and
            // its two variations start locked.
            InitUnlockable(TankEngine.DATA, false);
            InitUnlockable(TankEngineVariation1.DATA, false);
            InitUnlockable(TankEngineVariation2.DATA, false);
        }

        /// <summary>
        /// Builds the entry from the item itself. Its ID becomes the key, its UnlockableType
        /// becomes the category, and startUnlocked sets the initial flag.
        /// </summary>
        private static void InitUnlockable(IUnlockable unlockable, bool startUnlocked)
        {
            // Dictionary.Add throws ArgumentException if two items report the same ID. Every
            // registered item therefore needs a distinct GetID() value.
            _unlockables.Add(unlockable.GetID(), new UnlockableEntry
            {
                Type = unlockable.UnlockableType,
                Unlockable = unlockable,
                IsUnlocked = startUnlocked
            });
        }

        /// <summary>
        /// After this, every lookup misses until Init runs again. IsUnlocked returns false,
        /// GetEntry and GetUnlockable return null, and the list getters return empty lists.
        /// </summary>
        public static void CleanUp() 
        {
            _unlockables.Clear();
        }
        
        //Unlocktools
        
        public static bool Unlock(string id)
        {
            // Returns true only when the flag actually changes. An unknown ID and an item that is
            // already unlocked both give false, so callers can react to a new unlock exactly once.
            if (_unlockables.TryGetValue(id, out var entry))
            {
                if (entry.IsUnlocked == false)
                {
                    entry.IsUnlocked = true;
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Mirrors Unlock: it relocks an item and returns true only if the item was unlocked
        /// before. Unknown IDs return false.
        /// </summary>
        public static bool Block(string id)
        {
            if (_unlockables.TryGetValue(id, out var entry))
            {
                if (entry.IsUnlocked == true)
                {
                    entry.IsUnlocked = false;
                    return true;
                }
            }
            return false;
        }
        
        //Access tools

        public static bool IsUnlocked(string id)
        {
            // Unknown IDs count as locked instead of throwing.
            return _unlockables.TryGetValue(id, out var entry) && entry.IsUnlocked;
        }
        
        /// <summary>
        /// Returns null for unknown IDs, so callers must check the result before reading Type or
        /// IsUnlocked.
        /// </summary>
        public static UnlockableEntry GetEntry(string id)
        {
            if (_unlockables.TryGetValue(id, out var entry))
            {
                return entry;
            }
            return null;
        }

        /// <summary>
        /// Returns the IDs of unlocked items rather than the items themselves.
        /// </summary>
        public static List<string> GetAllUnlockedEntries()
        {
            List<string> entries = new List<string>();
            foreach (var unlockable in _unlockables)
            {
                if (unlockable.Value.IsUnlocked)
                {
                    entries.Add(unlockable.Key);
                }
            }
            return entries;
        }

        /// <summary>
        /// Uses the same lookup as GetEntry but returns the item itself, whatever its lock state.
        /// </summary>
        public static IUnlockable GetUnlockable(string id)
        {
            if (_unlockables.TryGetValue(id, out var entry))
            {
                return entry.Unlockable;
            }
            return null;
        }

        // Specialized Getters

        public static List<ModuleData> GetUnlockedWeapons()
        {
            // Weapons, abilities and cores all go through the same filter,
            // GetUnlockedModulesOfType, which differs only in the ModuleData.Type it keeps.
            return GetUnlockedModulesOfType(ModuleData.Type.Weapon);
        }

        public static List<ModuleData> GetUnlockedAbilities()
        {
            return GetUnlockedModulesOfType(ModuleData.Type.Ability);
        }

        public static List<ModuleData> GetUnlockedCores()
        {
            return GetUnlockedModulesOfType(ModuleData.Type.Core);
        }

        public static List<ModuleData> GetUnlockedModules()
        {
            return GetUnlockedElements<ModuleData>(UnlockType.Module);
        }

        public static List<PilotData> GetUnlockedPilots()
        {
            return GetUnlockedElements<PilotData>(UnlockType.Pilot);
        }
        
        public static List<PilotData> GetAllPilots()
        {
            return GetAllElements<PilotData>(UnlockType.Pilot);
        }

        public static List<PackData> GetUnlockedPacks()
        {
            return GetUnlockedElements<PackData>(UnlockType.Pack);
        }
        
        public static List<PackData> GetAllPacks()
        {
            return GetAllElements<PackData>(UnlockType.Pack);
        }

        public static List<EventWeightData> GetUnlockedEvents()
        {
            return GetUnlockedElements<EventWeightData>(UnlockType.Event);
        }

        /// <summary>
        /// Takes every unlocked Module entry and removes those whose ModuleType differs. Example:
        /// unlocked [Weapon, Core, Weapon] filtered to Weapon gives i=2 kept, i=1 removed, i=0
        /// kept, leaving both weapons.
        /// </summary>
        private static List<ModuleData> GetUnlockedModulesOfType(ModuleData.Type type)
        {
            List<ModuleData> modules = GetUnlockedModules();
            // Walks backwards so RemoveAt does not shift items that are still to be checked. A
            // forward loop with i++ would skip the element right after each removal.
            for (int i = modules.Count- 1; i >= 0; --i)
            {
                if (modules[i].ModuleType != type)
                {
                    modules.RemoveAt(i);
                }
            }
            return modules;
        }

        /// <summary>
        /// Keeps entries that match the category and are unlocked, then casts each item to T. The
        /// caller must pair each category with its matching type, because an item whose runtime
        /// type is not T makes the cast throw InvalidCastException.
        /// </summary>
        private static List<T> GetUnlockedElements<T>(UnlockType type) where T : IUnlockable
        {
            List<T> elements = new List<T>();
            foreach (var entry in _unlockables)
            {
                var e = entry.Value;
                if (e.Type == type && e.IsUnlocked)
                {                   
                    elements.Add((T)e.Unlockable);
                }
            }
            return elements;
        }

        /// <summary>
        /// Works like GetUnlockedElements but without the lock check, so locked items of the
        /// category are returned as well.
        /// </summary>
        private static List<T> GetAllElements<T>(UnlockType type) where T : IUnlockable
        {
            List<T> elements = new List<T>();
            foreach (var entry in _unlockables)
            {
                var e = entry.Value;
                if (e.Type == type)
                {
                    elements.Add((T)e.Unlockable);
                }
            }
            return elements;
        }
        
        /// <summary>
        /// Each of these properties rescans the whole registry every time it is read.
        /// </summary>
        public static bool AreAllPacksUnlocked => CheckAllElementsUnlocked(UnlockType.Pack);
        public static bool AreAllPilotsUnlocked => CheckAllElementsUnlocked(UnlockType.Pilot);
        public static bool AreAllEventsUnlocked =>  CheckAllElementsUnlocked(UnlockType.Event);
        public static bool AreAllModulesUnlocked => CheckAllElementsUnlocked(UnlockType.Module);

        /// <summary>
        /// Returns false at the first locked entry of the type. If no entry of that type is
        /// registered, which includes the time before Init, the loop finds nothing and the result
        /// is true.
        /// </summary>
        private static bool CheckAllElementsUnlocked(UnlockType type)
        {
            foreach (var entry in _unlockables)
            {
                var e = entry.Value;
                if (e.Type == type  && e.IsUnlocked == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
