/*
 * Keeps an unlocked flag for each achievement code in memory and persists the whole set to an
 * encrypted JSON file, achpersist.meta, under the system folder of the persistent data path. The
 * constructor seeds every known code as locked and then merges the file in. SetUnlocked and
 * ClearAll change flags and by default write the full set back through Save. Errors in path
 * creation, decryption and file access are logged or swallowed inside Load and Save, so neither
 * throws to its caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Stats;
using BraraVio.Unity.Runtime.Utils;
using UnityEngine; // for jsonutility

namespace BraraVio.Unity.Runtime.Platform.Specifics.PC
{
    // This class stores wether an achievemnet is completed or not.
    internal class PcAchievementPersistence
    {
        /// <summary>
        /// Save and Load pass the same key to SellarioSecurity, so changing it leaves previously
        /// written files unreadable.
        /// </summary>
        private const string congratz = "b194a5c90ef1ae43b6bcefabada21a11";

        private readonly string _basePath;
        /// <summary>
        /// A separate list of the codes, which ClearAll walks so that the dictionary is not being
        /// enumerated while its values are set.
        /// </summary>
        private readonly List<string> _achievementIds;
        private readonly Dictionary<string, bool> _unlocks;

        public PcAchievementPersistence(IEnumerable<AchievementId> achievements)
        {
            this._basePath = Path.Combine(Application.persistentDataPath, "system");

            _achievementIds = new List<string>();
            _unlocks = new Dictionary<string, bool>();
            foreach (var achievement in achievements)
            {
                _achievementIds.Add(achievement.Code);
                // Dictionary.Add throws ArgumentException on a repeated code, so each achievement
                // code must be unique.
                _unlocks.Add(achievement.Code, false);
            }

            Load();
        }
            
        public int UnlockedCount => _unlocks.Count(pair => pair.Value);

        public bool IsUnlocked(string id)
        {
            if (!_unlocks.ContainsKey(id)) { return false; }
            return _unlocks[id];
        }

        /// <summary>
        /// Returns true only when a known id actually changes state. An unknown id, or a value
        /// equal to the current one, returns false and skips the save. Passing save false allows
        /// several changes before a single Save.
        /// </summary>
        public bool SetUnlocked(string id, bool unlocked, bool save = true)
        {
            if (!_unlocks.ContainsKey(id)) { return false; }
            if (_unlocks[id] == unlocked) { return false; }

            _unlocks[id] = unlocked;

            if (save)
            {
                Save();
            }

            return true;
        }

        private void Load()
        {
            if (!BuildPath(out string meta)) { return; }
            if (!File.Exists(meta)) { return; }

            try
            {
                string data = File.ReadAllText(meta);
                string raw = SellarioSecurity.Decrypt(data, congratz);
                var saveData = JsonUtility.FromJson<SaveData>(raw);

                foreach (var unlock in saveData.Unlocks)
                {
                    if (_unlocks.ContainsKey(unlock.Id))
                    {
                        // OR-merge: a stored true unlocks the code, a stored false never relocks
                        // it, and codes in the file that are no longer known are ignored.
                        _unlocks[unlock.Id] = _unlocks[unlock.Id] || unlock.Unlocked;
                    }
                }
            }
            catch(Exception e)
            {
                SellarioLogger.LogError($"PcAchievementPersistence::Load could not load achievements due to exception: {e}");
            }
        }

        public void Save()
        {
            // If the system folder cannot be created, the save is skipped silently and nothing is
            // logged.
            if (!BuildPath(out string meta)) { return; }

            var unlocksery = new List<AchievementUnlock>();
            foreach (var unlock in _unlocks)
            {
                unlocksery.Add(new AchievementUnlock
                {
                    Id = unlock.Key,
                    Unlocked = unlock.Value
                });
            }

            var saveData = new SaveData
            {
                Unlocks = unlocksery.ToArray()
            };

            try
            {
                string raw = JsonUtility.ToJson(saveData, true);
                string content = SellarioSecurity.Encrypt(raw, congratz);
                File.WriteAllText(meta, content);
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"PcAchievementPersistence::Save could not save achievements due to exception: {e}");
            }
        }

        public void ClearAll()
        {
            foreach(var id in _achievementIds)
            {
                _unlocks[id] = false;
            }
            Save();
        }

        private bool BuildPath(out string path)
        {
            path = _basePath;

            // try to create the directory, if it does not exist.
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                return false;
            }

            path = Path.Combine(path, "achpersist.meta");
            return true;
        }

        [Serializable]
        public struct AchievementUnlock
        {
            public string Id;
            public bool   Unlocked;
        }

        [Serializable]
        public struct SaveData
        {
            public AchievementUnlock[] Unlocks;
        }
    } 
}
