/*
 * Backs achievements with Steam while mirroring unlocks into the same local persistence used on
 * PC. The constructor caches Steam's achievement list by identifier and subscribes to progress
 * events, and Start then reconciles Steam and local state and saves. Queries prefer the cached
 * Steam state and fall back to local persistence only for ids Steam does not list, while counts
 * come from Steam alone.
 */
using Steamworks;
using Steamworks.Data;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Platform.Specifics.PC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraraVio.Unity.Runtime.Achievements.Platform
{
    internal class SteamAchievements : IPlatformAchievements
    {
        /// <summary>
        /// Keyed by Steam identifier and matched against AchievementId.Code; a duplicate identifier
        /// would make Dictionary.Add throw in LoadAchievements.
        /// </summary>
        private Dictionary<string, Achievement> _achievements;
        private PcAchievementPersistence _persistence;

        public SteamAchievements(AchievementsSpec spec)
        {
            _persistence = new PcAchievementPersistence(spec.AchievementIds);
            SteamUserStats.OnAchievementProgress += OnAchievementProgress;
            LoadAchievements();
        }

        public void Start()
        {
            SyncAchievements();
        }

        void LoadAchievements()
        {
            _achievements = new Dictionary<string, Achievement>();
            foreach (var achievement in SteamUserStats.Achievements)
            {
                string id = achievement.Identifier;
                _achievements.Add(id, achievement);
            }
        }

        /// <summary>
        /// Synchronize any locally achieved in PC, or remotely in Steam - Because sometimes the game closes unexpectedly
        /// and progress would be otherwise lost :( We don't want that, do we?
        /// </summary>
        void SyncAchievements()
        {
            foreach (var achievement in SteamUserStats.Achievements)
            {
                string id = achievement.Identifier;
                bool platform = _persistence.IsUnlocked(id);
                bool remote = achievement.State;

                // Reconciles both ways: local true with Steam false triggers the unlock on Steam,
                // and Steam true with local false records it locally; matching states are left
                // alone.
                if (platform && !remote)
                {
                    _achievements[id].Trigger(true);
                }
                
                if (remote && !platform)
                {
                    _persistence.SetUnlocked(id, true, false);
                }
            }
            
            // Saved once after the loop, covering every SetUnlocked made inside it.
            _persistence.Save();
        }
        
        private void OnAchievementProgress(Achievement ach, int currentProgress, int progress)
        {
            bool unlocked = ach.State;
        }

        public bool IsUnlocked(AchievementId id)
        {
            if (_achievements.ContainsKey(id.Code))
            {
                return _achievements[id.Code].State;
            }

            return _persistence.IsUnlocked(id.Code);
        }

        public void Unlock(AchievementId id)
        {
            // Ids unknown to Steam are ignored entirely, so they are neither triggered nor stored
            // locally.
            if (_achievements.ContainsKey(id.Code))
            {
                _achievements[id.Code].Trigger();
                _persistence.SetUnlocked(id.Code, true, true);
            }
        }

        public int GetUnlockedCount()
        {
            // Counts only Steam-listed achievements, so local-only unlocks that IsUnlocked reports
            // are not included.
            return _achievements.Count(pair => pair.Value.State);
        }

        public int GetTotalCount()
        {
            return _achievements.Count;
        }

        public void ClearAll()
        {
            // Resets Steam stats, with true including achievements, before clearing the local
            // store.
            SteamUserStats.ResetAll(true);
            _persistence.ClearAll();
        }
    }
}
