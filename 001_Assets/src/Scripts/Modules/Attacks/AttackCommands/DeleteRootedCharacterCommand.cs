/*
 * On Execute, removes the character effect at index 0 from the character on each copied tile.
 * Revert is empty, so this removal is not undone.
 */
using System.Collections.Generic;
using Modules;
using UnityEngine;

namespace Modules {
    public class DeleteRootedCharacterCommand : Command {

        private List<TileBehaviour> tilesToApplyEffect;

        public DeleteRootedCharacterCommand(float _executeTime, List<TileBehaviour> _tilesToApplyEffect) : base(_executeTime) {
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
        }

        public override void Execute() {
            if(tilesToApplyEffect.Count > 0) {
                for(int i = 0; i < tilesToApplyEffect.Count; i++) {
                    // Empty tiles are skipped, and each occupant loses only the effect at index 0.
                    if(tilesToApplyEffect[i].myEntity.CharacterInTile != null)
                        tilesToApplyEffect[i].myEntity.CharacterInTile.RemoveCharacterEffect(0);
                }
            }
        }

        public override void Revert() {
        }
    }
}
