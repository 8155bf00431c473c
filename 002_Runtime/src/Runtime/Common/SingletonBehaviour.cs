/*
 * MonoBehaviour base class that keeps one live instance of T. In Awake, if FindObjectsOfType<T>
 * returns more than one component, the waking object destroys its own GameObject. Otherwise the
 * object persists across scene loads, becomes the shared instance and runs OnSingletonCreate.
 * OnDestroy clears the instance only if the destroyed component is the current one.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Common
{
    public class SingletonBehaviour<T>: MonoBehaviour
        where T: SingletonBehaviour<T>
    {
        private static T _instance;

        /// <summary>
        /// Get and GetRaw return the same static field, which stays null until an Awake has passed
        /// the duplicate check.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T Get() => _instance;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetRaw() => _instance;

        public virtual void Awake()
        {
            var instances = FindObjectsOfType<T>();
            if (instances.Length > 1)
            {
                Common.Logging.SellarioLogger.LogWarning($"A SINGLETON OF TYPE {typeof(T)} ALREADY EXISTS!");
                Destroy(this.gameObject);
                return;
            }

            DontDestroyOnLoad(this.gameObject);
            _instance = instances[0];
            this.OnSingletonCreate();
        }

        protected virtual void OnSingletonCreate() { }

        public virtual void OnDestroy()
        {
            if (_instance == this)
                _instance = null;
        }
    }
}
