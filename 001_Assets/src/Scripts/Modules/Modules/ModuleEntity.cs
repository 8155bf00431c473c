/*
 * An abstract base for runtime module instances. It keeps a reference to the shared ModuleData,
 * copies its ID, and gives each new instance a fresh GUID. Subclasses define the level property
 * and the level setter.
 */
using UnityEngine;

using Backend;

namespace Modules {
    public abstract class ModuleEntity : ILevelable {
        /// <summary>
        /// This field is protected so a subclass can overwrite the generated value, as
        /// AttackModuleEntity.Deserialize does when loading.
        /// </summary>
        protected System.Guid _guid;

        public System.Guid ModuleGuid {
            get { return _guid; }
        }

        public readonly string ID;
        public abstract int ModuleLevel { get; }
        public abstract void SetModuleLevel(int value);

        private readonly ModuleData data;
        public ModuleData Data {
            get { return data; }
        }

        protected ModuleEntity(ModuleData data) {
            ID = data.ID;
            this.data = data;
            // Every construction gets a new GUID, so two instances built from the same data still
            // have different GUIDs.
            this._guid = System.Guid.NewGuid();
        }

        public string GetName() {
            return data.GetName();
        }
    }
}
