/*
 * Static facade over the registered settings backend that also keeps one default value per
 * settings type, keyed by the struct's full type name. Register must run first: it installs the
 * backend and creates an empty defaults table. Defaults registered before Register hit a null
 * dictionary, and a second Register discards them. Load and Save forward straight to the backend.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Settings
{
    public static class SellarioSettings
    {
        #region Internal miscellaneous

        private static IPlatformSettings _implementation;
        /// <summary>
        /// Values are boxed ISettingsStruct instances, one entry per settings type.
        /// </summary>
        private static Dictionary<string, ISettingsStruct> _defaults;

        internal static void Register(IPlatformSettings implementation)
        {
            _implementation = implementation;
            _defaults = new Dictionary<string, ISettingsStruct>();
        }

        /// <summary>
        /// The key is the type's full name, e.g. a struct Audio in namespace Game keys as
        /// "Game.Audio"; two types with the same full name share one entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetHash<T>() where T : struct, ISettingsStruct
            => typeof(T).FullName;
        
        internal static T GetDefaultSettings<T>() where T : struct, ISettingsStruct
        {
            if (!_defaults.TryGetValue(GetHash<T>(), out var defaultsSettings))
                return default;

            // Converts the boxed default back to T through a JSON round trip, so only fields
            // JsonUtility serialises carry over and the rest arrive at their default values.
            return JsonUtility.FromJson<T>(JsonUtility.ToJson(defaultsSettings));
        }

        /// <summary>
        /// WARNING: this will overwrite the default settings instance.
        /// Call this before anything related to settings, hence it's a SELLARIO exclusive method.
        /// </summary>
        public static void RegisterDefaultSettings<T>(T defaultSettings) where T : struct, ISettingsStruct
        {
            var hash = GetHash<T>();
            // Registering the same type twice keeps only the latest value.
            if (_defaults.ContainsKey(hash))
                _defaults[hash] = defaultSettings;
            else
                _defaults.Add(GetHash<T>(), defaultSettings);
        }

        #endregion Internal miscellaneous

        #region Main settings API

        public enum LoadSettingsResult : ushort
        {
            Success,
            Error
        }

        public delegate void LoadSettingsCallback<T>(LoadSettingsResult result, T settings) where T : struct, ISettingsStruct;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Load<T>(LoadSettingsCallback<T> callback) where T : struct, ISettingsStruct
            => _implementation.Load(callback);

        public enum SaveSettingsResult : ushort
        {
            Success,
            Error
        }

        public delegate void SaveSettingsCallback(SaveSettingsResult result);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Save<T>(T settings, SaveSettingsCallback callback) where T : struct, ISettingsStruct
            => _implementation.SaveSettings(settings, callback);
        #endregion Main settings API
    }
}
