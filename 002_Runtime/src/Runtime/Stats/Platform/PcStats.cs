/*
 * Stores stats as one JSON file, stats.json, under Unity's persistent data path, using
 * JsonUtility.
 */
using System;
using System.IO;
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Stats.Platform
{
    internal class PcStats : IPlatformStats
    {
        private string path;
        public PcStats()
        {
            path = $"{Application.persistentDataPath}/stats.json";
            SellarioLogger.LogInfo($"Stats file path: {path}");
        }

        public T LoadStats<T>() where T : struct, IStatsStruct
        {
            // Without a file this returns default(T); read or parse exceptions below are not
            // caught here.
            if (File.Exists(path) == false)
                return default;
            
            var content = File.ReadAllText(path);
            return JsonUtility.FromJson<T>(content);
        }

        public bool SaveStats<T>(T stats) where T : struct, IStatsStruct
        {
            try
            {
                var result = JsonUtility.ToJson(stats);
                File.WriteAllText(path, result);
            }
            catch(Exception ex)
            {
                // Failure is logged and reported as false instead of being thrown.
                SellarioLogger.LogError($"Could not save stats due to Exception:\n{ex}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets by writing new T() over the file, so it shares SaveStats' error handling, but the
        /// bool result is dropped.
        /// </summary>
        public void ResetStats<T>() where T : struct, IStatsStruct
            => SaveStats(new T());
    }
}
