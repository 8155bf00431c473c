/*
 * Shows or hides a character's model and shadow objects. Revert is empty, so the change stays.
 */
using Modules;
using Characters;
using UnityEngine;

namespace Modules {
    public class SetActiveCommand : Command {

        protected CharacterBehaviour characterToSet;
        private bool setActive;

        public SetActiveCommand(float _executeTime, CharacterBehaviour _characterToSet, bool _setActive) : base(_executeTime) {
            this.characterToSet = _characterToSet;
            this.setActive = _setActive;
        }

        public override void Execute() {
            // With a null character, both calls do nothing because of the null-conditional
            // operator.
            characterToSet?.modelObject.SetActive(setActive);
            characterToSet?.shadowObject.SetActive(setActive);
        }

        public override void Revert() {
        }
    }
}
