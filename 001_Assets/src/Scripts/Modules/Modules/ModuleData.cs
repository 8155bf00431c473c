/*
 * An abstract, read-only description of a module: its ID, name, description, and range and impact
 * representation types. Subclasses choose the ModuleType. As an IUnlockable it reports
 * UnlockType.Module together with its ID and name.
 */
using UnityEngine;

namespace Modules {
    public abstract class ModuleData : IUnlockable {
        public readonly string ID;
        public readonly string moduleName;
        public readonly string description;
        
        public readonly RepresentationPool.RangeType rangeType;
        public readonly RepresentationPool.ImpactType impactType;

        /// <summary>
        /// Attack data maps onto Weapon or Ability, and core data reports Core.
        /// </summary>
        public enum Type {
            Weapon,
            Ability,
            Core,
        }

        /// <summary>
        /// Each subclass supplies its own value, either a fixed one or one chosen in its
        /// constructor.
        /// </summary>
        public abstract Type ModuleType { get; }
    
        protected ModuleData(string id, string moduleName, string description, RepresentationPool.RangeType rangeType, RepresentationPool.ImpactType impactType) {
            ID = id;
            this.moduleName = moduleName;
            this.description = description;
            this.rangeType = rangeType;
            this.impactType = impactType;
        }

        public Backend.IgnitedSteelUnlocks.UnlockType UnlockableType => Backend.IgnitedSteelUnlocks.UnlockType.Module;
        
        public string GetID() {
            return ID;
        }

        public string GetName() {
            return moduleName;
        }
        
    }
}
