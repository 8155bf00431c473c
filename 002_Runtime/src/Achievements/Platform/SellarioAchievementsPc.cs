/*
 * Tracks achievements for a PC build through a local persistence store and shows new unlocks
 * through the local achievements UI. The constructor copies the spec's ids, builds the store over
 * them and initializes the UI, so it must run before any other call.
 */
using System.Collections.Generic;

using BraraVio.Unity.Runtime.Common.LocalAchievements;
using BraraVio.Unity.Runtime.Platform.Specifics.PC;

namespace BraraVio.Unity.Runtime.Achievements.Platform
{
    internal class PcAchievements : IPlatformAchievements
    {
        readonly List<AchievementId> _achievements;
        readonly PcAchievementPersistence _persistence;

        public PcAchievements(AchievementsSpec spec)
        {
            _achievements = new List<AchievementId>();
            _achievements.AddRange(spec.AchievementIds);

            _persistence = new PcAchievementPersistence(_achievements);
            LocalAchievementsUi.Init(spec);
        }

        public bool IsUnlocked(AchievementId id)
        {
            return _persistence.IsUnlocked(id.Code);
        }

        public void Unlock(AchievementId id)
        {
            // The pop-up appears only when SetUnlocked returns true, as decided by the persistence
            // object.
            if (_persistence.SetUnlocked(id.Code, true, true))
            {
                LocalAchievementsUi.NotifyUnlock(id);
            }
        }

        public int GetUnlockedCount()
        {
            return _persistence.UnlockedCount;
        }

        public int GetTotalCount()
        {
            return _achievements.Count;
        }

        public void ClearAll()
        {
            _persistence.ClearAll();
        }
    }
}
