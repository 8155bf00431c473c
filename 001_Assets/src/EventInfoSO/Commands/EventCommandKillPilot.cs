/*
 * Kills the pilot of a given mecha through KillPilotInNodeMap, prints that the pilot died and
 * refreshes the run UI.
 */
using Characters;
using Modules;
using System.CodeDom;
using TMPro;

namespace EventCommandsEffects
{
    public class EventCommandKillPilot : Command
    {

        MechaEntity mechaAffected;
        EventUIManager eventUIManager;

        string deadPilotName;

        public EventCommandKillPilot(float _executeTime, EventUIManager _eventUIManager, MechaEntity _characterAffected) : base(_executeTime)
        {

            // The sound plays when the command is built, not when Execute runs.
            SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            this.eventUIManager = _eventUIManager;
            this.mechaAffected = _characterAffected;
            TextMeshProUGUI nothing = null;
            // The name is read at construction, before the kill, so the message names the pilot as
            // it was. A null text reference goes in because the ref parameter needs a variable to
            // pass.
            deadPilotName = mechaAffected.EquippedPilot.GetPilotName(ref nothing);
        }

        public override void Execute()
        {
            mechaAffected.KillPilotInNodeMap();
            eventUIManager.PrintEventOptionEffect("<#56DFE8>" + deadPilotName + "</color> <sprite=13> " + LocalizationManager.GetLocalizedValue("PilotDead", eventUIManager.eventText) + "\n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }

        public override void Revert()
        {

        }
    }
}
