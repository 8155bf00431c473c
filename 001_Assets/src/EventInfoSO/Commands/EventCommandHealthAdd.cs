/*
 * Adds a fixed amount to a mecha's current health, then prints the pilot's name with the gain and
 * refreshes the run UI.
 */
using Characters;

namespace EventCommandsEffects
{
    public class EventCommandHealthAdd : Command
    {
        private CharacterEntity characterAffected;
        private MechaEntity characterAffectedAsMecha;
        private int lifeRestored;

        EventUIManager eventUIManager;

        public EventCommandHealthAdd(float _executeTime, EventUIManager _eventUIManager, int _lifeRestored, MechaEntity _characterAffected) : base (_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.characterAffected = _characterAffected;
            // The constructor only accepts a MechaEntity, so this cast keeps the same object under
            // the type whose EquippedPilot the message needs.
            this.characterAffectedAsMecha = characterAffected as MechaEntity;
            this.lifeRestored = _lifeRestored;
        }

        public override void Execute()
        {
            // No cap against max health is applied in this method.
            characterAffected.CurrentHealth += lifeRestored;
            eventUIManager.PrintEventOptionEffect(characterAffectedAsMecha.EquippedPilot.GetPilotName(ref eventUIManager.eventText) + " <sprite=13>  +" + lifeRestored + " <sprite=0> \n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }
        public override void Revert()
        {

        }
    }
}
