/*
 * Unlocks a given pilot by its ID through IgnitedSteelUnlocks on Execute. It prints the pilot's
 * name with an unlocked message, then tries to unlock an achievement.
 */
using Backend;
using Characters;
using Modules;

namespace EventCommandsEffects
{
    public class EventCommandUnlockPilot : Command
    {
        EventUIManager eventUIManager;
        PilotEntity pilotEntity;

        public EventCommandUnlockPilot(float _executeTime, EventUIManager _eventUIManager, PilotEntity _pilotEntity) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.pilotEntity = _pilotEntity;
        }

        public override void Execute()
        {
            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");
            // Unlike most commands here, no run UI refresh follows this unlock.
            IgnitedSteelUnlocks.Unlock(pilotEntity.ID);
            eventUIManager.PrintEventOptionEffect("<#56DFE8>" + pilotEntity.GetPilotName(ref eventUIManager.eventText) + "</color> <sprite=13> " + LocalizationManager.GetLocalizedValue("PilotUnlocked", eventUIManager.eventText) + "\n");
            // This runs on every Execute, after the unlock; whether the achievement is already
            // held is left to TryToUnlock.
            IgnitedSteelAchievements.TryToUnlock("ach_completeEventChain_ID");
        }
        public override void Revert()
        {

        }
    }
}
