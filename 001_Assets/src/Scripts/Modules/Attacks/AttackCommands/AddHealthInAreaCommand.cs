/*
 * Applies a health change to every character standing on a set of tiles and adds heat to the
 * attacker, either for real or as a preview that can be undone. The constructor copies the tile
 * list and reads the attacker's current damage and attack heat once. Execute and Preview each
 * rebuild one AddHealthToCharacterCommand per occupied tile at call time, run them, then adjust
 * the attacker's heat. Revert undoes those child commands and the heat, but only after Execute or
 * Preview has run.
 */
using System.Collections.Generic;
using System.Linq;
using Modules;
using Characters;
using UnityEngine;


    namespace Modules {

    public class AddHealthInAreaCommand : Command { 
        private CharacterBehaviour attackerBehaviour;
        private List<TileBehaviour> tilesToApplyEffect;
        private TileBehaviour selectedTile;
        private int healthToAdd;
        private int heatAdded;

        private List<AddHealthToCharacterCommand> healthCommands;

        private bool hasBeenExecuted;

        public AddHealthInAreaCommand(float _executeTime, List<TileBehaviour> _tilesToApplyEffect, CharacterBehaviour _attackerBehaviour, Vector2Int _selectedTile) : base(_executeTime) {
            attackerBehaviour = _attackerBehaviour;
            // The list is copied, so later changes to the caller's list do not change which tiles
            // are affected.
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
            selectedTile = attackerBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(_selectedTile);
            healthCommands = new List<AddHealthToCharacterCommand>();
            heatAdded = attackerBehaviour.GetCurrentCharacterAttackHeat();
            // The health amount is the attacker's current damage value, fixed here; later changes
            // to the attacker's damage are not seen by this command.
            healthToAdd = attackerBehaviour.GetCurrentCharacterDamage();
        }

        public override void Execute() {
            // Occupants are looked up now, not at construction, so a character that moved onto a
            // tile after this command was built is included.
            SetHealthCommands();
            hasBeenExecuted = true;
            for(int i = 0; i < healthCommands.Count; i++) {
                healthCommands[i].Execute();
            }
            attackerBehaviour.AddHeatNoRefreshState(heatAdded);
        }

        /*  Adds the command of adding health to the character in each tile and adding heat to the attacker
         *  
         *  Preview updates the health value previewed.
         */
        public override void Preview() {
            SetHealthCommands();
            hasBeenExecuted = true;
            for(int i = 0; i < healthCommands.Count; i++) {
                healthCommands[i].Preview();
            }
            // AddHeatPreview writes a value back into heatAdded, and Revert later subtracts that
            // returned value rather than the one read in the constructor.
            attackerBehaviour.AddHeatPreview(heatAdded, out heatAdded);
        }

        //Creates a command for each character in each tile
        private void SetHealthCommands() {
            // Clearing first keeps repeated Preview or Execute calls from stacking duplicate
            // commands for the same character.
            healthCommands.Clear();
            for(int i = 0; i < tilesToApplyEffect.Count; i++) {
                if(tilesToApplyEffect[i].myEntity.CharacterInTile != null) {
                    AddHealthToCharacterCommand healthCommand = new AddHealthToCharacterCommand(default, tilesToApplyEffect[i].myEntity.CharacterInTile, attackerBehaviour, healthToAdd);
                    healthCommands.Add(healthCommand);
                }
            }
        }

        public override void Revert() {
            if(hasBeenExecuted) {
                List<Command> healthCommandsReversed = new List<Command>(healthCommands);
                // Child commands are undone in the opposite order from the one they were applied
                // in.
                healthCommandsReversed.Reverse();
                for(int i = 0; i < healthCommandsReversed.Count; i++) {
                    healthCommandsReversed[i].Revert();
                }
                // A zero amount needs no heat change, so the preview call is skipped.
                if(heatAdded != 0) {
                    attackerBehaviour.AddHeatPreview(-heatAdded, out heatAdded);
                }
            }
        }

        public override List<TileBehaviour> PeekGizmo() {
            return tilesToApplyEffect;
        }
    }
}
