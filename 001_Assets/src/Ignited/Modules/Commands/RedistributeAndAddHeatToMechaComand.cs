/*
 * Moves heat from the characters on a set of tiles to an attacker. Each occupant gets a
 * remove-heat command, and the attacker gets one add-heat command for the sum actually available
 * to take. Execute and Preview rebuild and run that list, and Revert runs it backwards.
 */
using Characters;
using System.Collections.Generic;

namespace Modules.Commands
{
    public class RedistributeAndAddHeatToMechaComand : Command
    {
        private CharacterBehaviour attacker;
        private List<TileBehaviour> tilesToApplyEffect;
        private int heatToTakePerUnit;
        private int totalHeatToAdd;
        List<Command> heatCommands;

        bool hasBeenExecuted = false;

        public RedistributeAndAddHeatToMechaComand(float _executeTime, CharacterBehaviour _attacker, int _heatToTakePerUnit,
         List<TileBehaviour> _tilesToApplyEffect) : base(_executeTime)
        {
            attacker = _attacker;
            heatToTakePerUnit = _heatToTakePerUnit;
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
            heatCommands = new List<Command>();
        }




        public override void Execute()
        {
            SetHeatCommands();
            hasBeenExecuted = true;
            for (int i = 0; i < heatCommands.Count; i++)
            {
                heatCommands[i].Execute();
            }
        }
        public override void Preview()
        {
            SetHeatCommands();
            hasBeenExecuted = true;
            for (int i = 0; i < heatCommands.Count; i++)
            {
                heatCommands[i].Preview();
            }
        }




        private void SetHeatCommands()
        {
            heatCommands.Clear();
            // Reset on every call so repeated previews don't accumulate; the attacker's add
            // command goes last, and its constructor may boost this total further through
            // contracts.
            totalHeatToAdd = 0;
            for (int i = 0; i < tilesToApplyEffect.Count; i++)
            {
                //RemoveHeat
                if (tilesToApplyEffect[i].myEntity.CharacterInTile != null)
                {
                    // Each occupant contributes the smaller of its current heat and the per-unit
                    // amount: with 3 per unit and occupants at 1 and 5 heat, the attacker gets 1 +
                    // 3 = 4, though both removal commands still ask for the full 3.
                    if (tilesToApplyEffect[i].myEntity.CharacterInTile.MyCharacterEntity.CurrentHeat < heatToTakePerUnit)
                        totalHeatToAdd += tilesToApplyEffect[i].myEntity.CharacterInTile.MyCharacterEntity.CurrentHeat;
                    else
                        totalHeatToAdd += heatToTakePerUnit;
                    heatCommands.Add(new RemoveHeatToCharacterCommand(0, tilesToApplyEffect[i].myEntity.CharacterInTile, heatToTakePerUnit));
                }
            }

            //Add Heat
            heatCommands.Add(new AddHeatToCharacterCommand(0, attacker, totalHeatToAdd));
        }

        public override void Revert()
        {
            // Set by both Execute and Preview; going backwards undoes the attacker's heat before
            // the removals.
            if (hasBeenExecuted)
            {
                List<Command> inverseList = new List<Command>(heatCommands);
                inverseList.Reverse();
                for (int i = 0; i < inverseList.Count; i++)
                {
                    inverseList[i].Revert();
                }
            }
        }
    }
}
