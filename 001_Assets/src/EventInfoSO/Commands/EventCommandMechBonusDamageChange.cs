/*
 * Adds a signed amount to a mecha's max damage modifier and plays a positive or negative sound
 * based on the sign. It then prints the signed change next to the pilot's name and refreshes the
 * run UI.
 */
using Characters;

namespace EventCommandsEffects
{
    public class EventCommandMechBonusDamageChange : Command
    {

        EventUIManager eventUIManager;
        MechaEntity characterAffected;
        int numberChangeToStat;

        public EventCommandMechBonusDamageChange(float _executeTime, EventUIManager _eventUIManager, int _numberChangeToStat, MechaEntity _characterAffected) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.numberChangeToStat = _numberChangeToStat;
            this.characterAffected = _characterAffected;
        }

        public override void Execute()
        {
            // Zero counts as negative here and plays the negative sound.
            if (numberChangeToStat > 0)
            {
                SoundManager.Instance.PlaySound("EventPositiveEffect_sound");
            }
            else
            {
                SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            }
            characterAffected.AddRemoveMaxDamageModifier(numberChangeToStat);
                   // The format +0;-# adds the sign: 3 prints +3 and -2 prints -2. Zero falls to
                   // the first section and prints +0.
                   eventUIManager.PrintEventOptionEffect("<#56DFE8>" + characterAffected.EquippedPilot.GetPilotName(ref eventUIManager.eventText) + "</color> <sprite=13> " + LocalizationManager.GetLocalizedValue("ST_Damage_name", eventUIManager.eventText) + " <sprite=8>" + numberChangeToStat.ToString("+0;-#") + "\n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }

        public override void Revert()
        {

        }
    }
}
