/*
 * Describes an attack module and maps its AttackModuleType onto the general ModuleData type,
 * Ability or Weapon.
 */
using UnityEngine;

namespace Modules {
    public class AttackModuleData : ModuleData {
        
        public readonly AttackModuleType AttackModuleType;
        
        private readonly Type _moduleType;
        
        public override Type ModuleType => _moduleType;

        public AttackModuleData(string id, string moduleName, string description, AttackModuleType type, RepresentationPool.RangeType rangeType, RepresentationPool.ImpactType impactType) : base(id, moduleName, description, rangeType, impactType) {
            this.AttackModuleType = type;
            // Only Ability and Weapon are mapped. Any other value leaves _moduleType at the enum
            // default, which is the first member, Weapon.
            if(type == AttackModuleType.Ability) _moduleType = Type.Ability;
            if(type == AttackModuleType.Weapon) _moduleType = Type.Weapon;
        }
    }
}
