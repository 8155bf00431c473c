/*
 * Module data for core modules: the type is always Core, and the range and impact representations
 * are fixed to EMPTY.
 */
using UnityEngine;

namespace Modules {
    public class CoreModuleData : ModuleData {
        
        public override Type ModuleType => Type.Core;

        public CoreModuleData(string id, string moduleName, string description) : base(id, moduleName, description, RepresentationPool.RangeType.EMPTY, RepresentationPool.ImpactType.EMPTY) {
        }
    }
}
