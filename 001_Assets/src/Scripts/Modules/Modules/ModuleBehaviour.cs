/*
 * A Unity component whose only content is the proyectileSpawnTransform reference.
 */
using Modules;
using UnityEngine;

namespace Modules {
    public class ModuleBehaviour : MonoBehaviour {
        public Transform proyectileSpawnTransform;
    }
}
