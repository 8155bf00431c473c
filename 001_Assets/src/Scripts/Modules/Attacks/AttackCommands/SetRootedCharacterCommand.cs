/*
 * Adds a new CharacterRootedState to one character, with the same call for Execute and Preview.
 * Revert removes the effect at index 0, but only when AddCharacterEffect reported creating one.
 */
using Modules;
using Characters;
using UnityEngine;

namespace Modules {
    public class SetRootedCharacterCommand : Command {

        private CharacterBehaviour characterToApplyEffect;
        /// <summary>
        /// Set through ref by AddCharacterEffect; it stays false if no effect was created, and then
        /// Revert removes nothing.
        /// </summary>
        private bool hasInstantiatedEffect = false;

        public SetRootedCharacterCommand(float _executeTime, CharacterBehaviour _characterToApplyEffect) : base(_executeTime) {
            characterToApplyEffect = _characterToApplyEffect;
        }

        public override void Execute() {
            characterToApplyEffect.AddCharacterEffect(new CharacterRootedState(0, characterToApplyEffect),ref hasInstantiatedEffect);
        }

        public override void Preview() {
            characterToApplyEffect.AddCharacterEffect(new CharacterRootedState(0, characterToApplyEffect), ref hasInstantiatedEffect);
        }

        public override void Revert() {
            // The removal uses index 0, so it relies on the rooted effect being at that index.
            if(hasInstantiatedEffect)
                characterToApplyEffect.RemoveCharacterEffect(0);
        }
    }
}
