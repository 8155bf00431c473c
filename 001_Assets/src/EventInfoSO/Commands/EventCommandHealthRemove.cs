/*
 * Lowers a mecha's current health by a fixed amount without letting it fall below 1, then prints
 * the loss, plays the negative-event sound and refreshes the run UI.
 */
using Characters;

namespace EventCommandsEffects
{
    public class EventCommandHealthRemove : Command
    {
        private CharacterEntity characterAffected;
        private MechaEntity characterAffectedAsMecha;
        private int lifeToRemove;

        EventUIManager eventUIManager;

        public EventCommandHealthRemove(float _executeTime, EventUIManager _eventUIManager, int _lifeRestored, MechaEntity _characterAffected) : base (_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.characterAffected = _characterAffected;
            this.characterAffectedAsMecha = characterAffected as MechaEntity;
            this.lifeToRemove = _lifeRestored;
        }

        public override void Execute()
        {
            characterAffected.CurrentHealth -= lifeToRemove;
            // Clamps health to 1 so this event can never bring a mecha to zero: with 5 health and
            // 8 removed, 5 - 8 = -3, which becomes 1.
            if(characterAffected.CurrentHealth <= 0)
            {
                characterAffected.CurrentHealth = 1;
            }
            // The message shows the requested amount, not the amount actually lost after clamping.
            eventUIManager.PrintEventOptionEffect(characterAffectedAsMecha.EquippedPilot.GetPilotName(ref eventUIManager.eventText) + " <sprite=13>  -" + lifeToRemove + " <sprite=0> \n");
            SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }
        public override void Revert()
        {

        }
    }
}
