/*
 * Routes every public achievement call to one platform implementation chosen at registration.
 * Register must be called before any other method, because each forwards to the stored
 * implementation without a null check; a later Register replaces the previous one.
 */
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Achievements
{
    internal interface IPlatformAchievements
    {
        bool IsUnlocked(AchievementId id);
        void Unlock(AchievementId id);
        int GetUnlockedCount();
        int GetTotalCount();
        void ClearAll();
    }

    /// <summary>
    /// Carries one achievement's identifiers per platform: Code is the string key the PC and Steam
    /// implementations use, next to the PS4 trophy id and Xbox achievement id.
    /// </summary>
    public readonly struct AchievementId
    {
        public readonly string Code;
        public readonly int Ps4TrophyId;
        public readonly uint XboxAchievementId;

        public AchievementId(string code, int ps4TrophyId, uint xboxAchievementId)
        {
            Code = code;
            Ps4TrophyId = ps4TrophyId;
            XboxAchievementId = xboxAchievementId;
        }
    }

    public class SellarioAchievements
    {
        static IPlatformAchievements _implementation;

        internal static void Register(IPlatformAchievements implementation)
        {
            _implementation = implementation;
        }
        
        public static bool IsUnlocked(AchievementId id)
        {
            return _implementation.IsUnlocked(id);
        }

        public static void Unlock(AchievementId id)
        {
            _implementation.Unlock(id);
        }

        public static int GetUnlockedCount()
        {
            return _implementation.GetUnlockedCount();
        }

        public static int GetTotalCount()
        {
            return _implementation.GetTotalCount();
        }

        public static void ClearAll()
        {
            _implementation.ClearAll();
        }
    }
}
