/*
 * Roots every character standing on a set of tiles by holding one SetRootedCharacterCommand per
 * occupied tile. Those child commands are built once in the constructor, so the characters
 * affected are the ones on the tiles at construction time. Execute, Preview and Revert only
 * forward to each child in list order. Preview also asks the attack-mode UI to refresh which
 * buttons can be selected.
 */
using System.Collections.Generic;
using Modules;
using UnityEngine;

namespace Modules {
    public class SetRootedCharacterInAreaCommand : Command {

        private List<TileBehaviour> tilesToApplyEffect;
        private List<Command> rootedCommands;
        private LevelReferences currentLevelReferences;

        public SetRootedCharacterInAreaCommand(float _executeTime, List<TileBehaviour> _tilesToApplyEffect) : base(_executeTime) {
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
            // SetCommands runs before the level references are read and does not depend on them.
            SetCommands();

            // The level references come from the first tile. With an empty list they stay null,
            // and the UI refresh in Preview is skipped through the null-conditional operator.
            if(tilesToApplyEffect.Count > 0)
                currentLevelReferences = tilesToApplyEffect[0].currentLevelReferences;
        }

        //Executes the Rooted Character command
        public override void Execute() {
            for(int i = 0; i < rootedCommands.Count; i++) {
                rootedCommands[i].Execute();
            }
        }

        //Previews the Rooted Character commands for each character in each tile
        public override void Preview() {
            for(int i = 0; i < rootedCommands.Count; i++) {
                rootedCommands[i].Preview();
            }

            //Forces the UI to refresh which tiles are selectable
            currentLevelReferences?.currentUIManager.currentAttackModeUI?.RefreshButtonsCanBeSelected();
        }

        public override void Revert() {
            // Children are reverted in the same forward order in which they were applied.
            for(int i = 0; i < rootedCommands.Count; i++) {
                rootedCommands[i].Revert();
            }
        }

        //Creates the commands
        private void SetCommands() {
            // A new list is created on each call, so commands are never kept from an earlier call.
            rootedCommands = new List<Command>();

            for(int i = 0; i < tilesToApplyEffect.Count; i++) {
                if(tilesToApplyEffect[i].myEntity.CharacterInTile != null) {
                    rootedCommands.Add(new SetRootedCharacterCommand(default, tilesToApplyEffect[i].myEntity.CharacterInTile));
                }
            }
        }
    }
}
