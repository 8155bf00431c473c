/*
 * Changes one character's health by a fixed amount on behalf of an attacker. Execute applies it to
 * real health, while Preview changes only the previewed health and may create impact or death
 * icons. Revert subtracts the amount from the previewed health and removes only the icons that
 * Preview recorded creating.
 */
using Modules;
using UnityEngine;
using Characters;

namespace Modules {
    public class AddHealthToCharacterCommand : Command {
        private CharacterBehaviour characterToReceiveHealth;
        private CharacterBehaviour attacker;
        private int healthToAdd;

        /// <summary>
        /// These flags are set through ref by AddImpactIconPreview and are read in Revert to decide
        /// which icons to remove.
        /// </summary>
        private bool hasInstantiatedDamagePreview = false;
        private bool hasInstantiatedDeathPreview = false;
        public AddHealthToCharacterCommand(float _executeTime, CharacterBehaviour _characterToReceiveDamage, CharacterBehaviour _attacker, int _healthToAdd) : base(_executeTime) {
            characterToReceiveHealth = _characterToReceiveDamage;
            attacker = _attacker;
            healthToAdd = _healthToAdd;
        }

        public override void Execute() {
            characterToReceiveHealth.AddHealth(healthToAdd, attacker);
        }

        // Updates the previewed health value
        public override void Preview() {
            // The out argument overwrites healthToAdd, so Revert subtracts the amount reported
            // here rather than the one passed to the constructor.
            characterToReceiveHealth.AddHealthPreview(healthToAdd,out healthToAdd);
            characterToReceiveHealth.AddImpactIconPreview(ref hasInstantiatedDamagePreview, ref hasInstantiatedDeathPreview);
        }

        public override void Revert() {
            // Only the previewed health is rolled back; health changed by Execute is not touched.
            characterToReceiveHealth.SetHealthPreview(characterToReceiveHealth.GetHealthPreview() - healthToAdd);
            if(hasInstantiatedDamagePreview)
                characterToReceiveHealth.RemoveImpactIconPreview();
            if(hasInstantiatedDeathPreview)
                characterToReceiveHealth.RemoveDeathIconPreview();
        }
    }
}
