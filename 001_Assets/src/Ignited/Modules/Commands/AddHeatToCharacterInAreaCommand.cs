/*
 * Applies one heat amount to every character standing on a fixed set of tiles. It builds one
 * single-character heat command per occupied tile and runs them together. The child commands are
 * rebuilt on each Execute or Preview, and Revert undoes the most recently built set.
 */
using System.Collections.Generic;

namespace Modules.Commands
{
    public class AddHeatToCharacterInAreaCommand : Command
    {
        private int heatToAdd;
        private List<TileBehaviour> tilesToApplyEffect;
        private List<AddHeatToCharacterCommand> heatCommandsToApply;


        public AddHeatToCharacterInAreaCommand(float _executeTime, List<TileBehaviour> _tilesToApplyEffect, int _heatToAdd) : base(_executeTime)
        {
            heatToAdd = _heatToAdd;
            // Copied, so later changes to the caller's list don't alter the area.
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
            heatCommandsToApply = new List<AddHeatToCharacterCommand>();
        }

        public override void Execute()
        {
            SetHeatCommands();
            for (int i = 0; i < heatCommandsToApply.Count; i++)
            {
                heatCommandsToApply[i].Execute();
            }
        }
        public override void Preview()
        {
            SetHeatCommands();
            for (int i = 0; i < heatCommandsToApply.Count; i++)
            {
                heatCommandsToApply[i].Preview();
            }
        }

        private void SetHeatCommands()
        {
            // Rebuilt from whoever occupies the tiles at call time, skipping empty tiles; each
            // child applies its own contract boost to heatToAdd in its constructor.
            heatCommandsToApply.Clear();
            if (tilesToApplyEffect.Count > 0)
            {
                for (int i = 0; i < tilesToApplyEffect.Count; i++)
                {
                    var _character = tilesToApplyEffect[i].myEntity.CharacterInTile;
                    if (_character != null)
                    {
                        AddHeatToCharacterCommand _command = new AddHeatToCharacterCommand(0, _character, heatToAdd);
                        heatCommandsToApply.Add(_command);
                    }
                }
            }
        }

        public override void Revert()
        {
            // Children are reverted in reverse creation order; before any Execute or Preview the
            // list is empty and nothing happens.
            List<Command> inverseList = new List<Command>(heatCommandsToApply);
            inverseList.Reverse();
            for (int i = 0; i < inverseList.Count; i++)
            {
                inverseList[i].Revert();
            }
        }
    }
}
