/*
 * Loads a core module's stat modifiers for its current level from the shared stat table and
 * rebuilds core module entities from save data. CoreModuleStats reads one table row per
 * id-and-level key. CoreModuleEntity holds the stats for its level and reloads them whenever the
 * level changes. A static map from module id to constructor backs creation, deserialization and
 * cloning.
 */
using System;
using System.Collections.Generic;
using Backend;
using Entities.LevelUpPerks;

namespace Modules
{
    /// <summary>
    /// Immutable per-level modifiers; instances come only from AllLevelParserStats.
    /// </summary>
    public class CoreModuleStats
    {
        public readonly int maxHealthModifier;
        public readonly int maxActionPointsModifier;
        public readonly int weightModifier;
        public readonly int heatLostPerTurnModifier;
        public readonly float heatPowerModifier;
        public readonly float heatModifier;

        private CoreModuleStats(int _maxHealthModifier, int _maxActionPointsModifier, int _weightModifier,
            int _heatLostPerTurnModifier, float _heatPower, float _heatModifier)
        {
            maxHealthModifier = _maxHealthModifier;
            maxActionPointsModifier = _maxActionPointsModifier;
            weightModifier = _weightModifier;
            heatLostPerTurnModifier = _heatLostPerTurnModifier;
            heatPowerModifier = _heatPower;
            heatModifier = _heatModifier;
        }

        /// <summary>
        /// The key is the id followed by the level, so id "x" at level 2 looks up "x2". Column 1 is
        /// skipped and the int casts truncate. The row needs at least seven values, and a missing
        /// key returns null.
        /// </summary>
        public static CoreModuleStats AllLevelParserStats(string _keyWeapon, int _level)
        {
            List<float> _stats;
            if (TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary.TryGetValue(
                    _keyWeapon + _level.ToString(), out _stats))
            {
                int _maxHealthModifier = (int)_stats[0];
                int _maxActionPointsModifier = (int)_stats[2];
                int _weightModifier = (int)_stats[3];
                int _heatLostPerTurnModifier = (int)_stats[4];
                float _heatModifier = _stats[5];
                float _powerModifier = _stats[6];

                // Columns 6 and 5 are passed in that order because the constructor takes heat
                // power before the heat modifier.
                return new CoreModuleStats(_maxHealthModifier, _maxActionPointsModifier, _weightModifier,
                    _heatLostPerTurnModifier, _powerModifier, _heatModifier);
            }

            return null;
        }
    }

    public class CoreModuleEntity : ModuleEntity, ILevelable
    {
        /// <summary>
        /// These read currentModuleStats directly, so they throw NullReferenceException when the
        /// level had no table row.
        /// </summary>
        public int MaxHealthModifier => currentModuleStats.maxHealthModifier;
        public int MaxActionPointsModifier => currentModuleStats.maxActionPointsModifier;
        public int MovementActionPointsCostModifier => currentModuleStats.weightModifier;
        public int HeatLostPerTurnModifier => currentModuleStats.heatLostPerTurnModifier;
        public float HeatPowerModifier => currentModuleStats.heatPowerModifier;
        public float HeatEfficencyModifier => currentModuleStats.heatModifier;
        public override int ModuleLevel => moduleLevel; 
        protected int moduleLevel = 1;
        protected CoreModuleStats currentModuleStats;
        
        public CoreModuleEntity(CoreModuleData data) : base(data)
        {
            _data = data;
            // moduleLevel is already 1 here, since field initializers run before the base
            // constructor, so a new module starts with level 1 stats.
            SetModuleLevel(moduleLevel);
        }
        
        public override void SetModuleLevel(int value)
        {
            moduleLevel = value;
            currentModuleStats = CoreModuleStats.AllLevelParserStats(ID, moduleLevel);
        }
        
        private CoreModuleData _data;

        private delegate CoreModuleEntity ConstructorMethod();

        private static Dictionary<string, ConstructorMethod> _factory = new Dictionary<string, ConstructorMethod>
        {
            {BasicEngine._ID, BasicEngine.New},
            {BasicEngineVariation1._ID, BasicEngineVariation1.New},
            {BasicEngineVariation2._ID, BasicEngineVariation2.New},
            {LightEngine._ID, LightEngine.New},
            {LightEngineVariation1._ID, LightEngineVariation1.New},
            {LightEngineVariation2._ID, LightEngineVariation2.New},
            {SupportEngine._ID, SupportEngine.New},
            {SupportEngineVariation1._ID, SupportEngineVariation1.New},
            {SupportEngineVariation2._ID, SupportEngineVariation2.New},
            {TankEngine._ID, TankEngine.New},
            {TankEngineVariation1._ID, TankEngineVariation1.New},
            {TankEngineVariation2._ID, TankEngineVariation2.New}
        };
        
        public static CoreModuleEntity Deserialize(SaveGameStruct_CoreModule saveData)
        {
            // An unknown ModuleId throws KeyNotFoundException, and a malformed Guid string throws
            // FormatException; setting the saved level also reloads the stats.
            var module = _factory[saveData.ModuleId]();
            module._guid = Guid.Parse(saveData.Guid);
            module.SetModuleLevel(saveData.ModuleLevel);
            return module;
        }

        public SaveGameStruct_CoreModule Serialize()
        {
            return new SaveGameStruct_CoreModule(){ Guid = _guid.ToString(), ModuleId = ID, ModuleLevel = moduleLevel };
        }

        public CoreModuleEntity Clone()
        {
            // A round trip through the save struct, so the clone keeps the same Guid and level but
            // is a separate object.
            return Deserialize(Serialize());
        }
        
        public static CoreModuleEntity NewInstance(string coreId)
        {
            return _factory[coreId]();
        }
    }
}
