/*
 * Routes local achievement unlock notifications to a canvas supplied in the achievements spec.
 * Init must run first to store the canvas; a missing canvas is logged at Init and again on each
 * NotifyUnlock, which then shows nothing instead of throwing.
 */
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Common.LocalAchievements
{
    public interface ILocalAchievementCanvas
    {
        void CreatePopUp(AchievementId achievement);
    }

    internal static class LocalAchievementsUi
    {
        static ILocalAchievementCanvas _canvas;
        
        public static void Init(AchievementsSpec spec)
        {
            _canvas = spec.LocalAchievementsCanvas;

            if (_canvas == null)
                SellarioLogger.LogError("SELLARIO Local Achievements need a ILocalAchievementCanvas referenced in the Achievements Spec!");
        }

        public static void NotifyUnlock(AchievementId id)
        {
            if (_canvas == null)
            {
                SellarioLogger.LogError("Cannot notify achievement unlock if local achievement canvas is null!");
                return;
            }

            _canvas.CreatePopUp(id);
        }
    }
}
