/*
 * Keeps settings as a single JSON file, settings.json, under Unity's persistent data path, using
 * JsonUtility; each save overwrites the whole file.
 */
using System;
using System.IO;
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Settings.Platform
{
    internal class PcSettings : IPlatformSettings
    {
        private string path;
        
        public PcSettings()
        {
            path = $"{Application.persistentDataPath}/settings.json";
            SellarioLogger.LogInfo($"Prefs file path: {path}");
        }

        public void Load<T>(SellarioSettings.LoadSettingsCallback<T> callback) where T : struct, ISettingsStruct
        {
            // A missing file still reports Success, passing the default registered for T, or
            // default(T) if none was registered.
            if (File.Exists(path) == false)
            {
                callback.Invoke(SellarioSettings.LoadSettingsResult.Success, SellarioSettings.GetDefaultSettings<T>());
                return;
            }
            
            // Reading and parsing are not inside a try, so an IO or JSON exception reaches the
            // caller and the callback is not invoked.
            var content = File.ReadAllText(path);
            callback.Invoke(SellarioSettings.LoadSettingsResult.Success, JsonUtility.FromJson<T>(content));
        }

        public void SaveSettings<T>(T settings, SellarioSettings.SaveSettingsCallback callback) where T : struct, ISettingsStruct
        {
            try
            {
                var result = JsonUtility.ToJson(settings);
                File.WriteAllText(path, result);
            }
            catch(Exception ex)
            {
                SellarioLogger.LogError($"Could not save settings due to Exception:\n{ex}");
                callback.Invoke(SellarioSettings.SaveSettingsResult.Error);
                return;
            }
            // Invoked outside the try, so an exception thrown by the callback itself is not
            // reported as a save Error.
            callback.Invoke(SellarioSettings.SaveSettingsResult.Success);
        }
    }
}
