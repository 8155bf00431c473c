/*
 * Removes one heat amount from every character on a fixed set of tiles by building a
 * single-character removal command per occupied tile. Execute and Preview rebuild that list before
 * running it, so it tracks the current occupants. Revert undoes the latest list.
 */
using System.Collections.Generic;

namespace Modules.Commands
{
    public class RemoveHeatToCharacterInAreaCommand : Command
    {
        private int heatToRemove;
        private List<TileBehaviour> tilesToApplyEffect;
        private List<RemoveHeatToCharacterCommand> heatCommandsToApply;

        public RemoveHeatToCharacterInAreaCommand(float _executeTime, List<TileBehaviour> _tilesToApplyEffect, int _heatToRemove) : base(_executeTime)
        {
            heatToRemove = _heatToRemove;
            // The tile list is copied, so the caller can reuse its own list freely.
            tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
            heatCommandsToApply = new List<RemoveHeatToCharacterCommand>();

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
            // Cleared first so a second Preview or Execute does not stack commands; tiles without
            // a character add none.
            heatCommandsToApply.Clear();
            if (tilesToApplyEffect.Count > 0)
            {
                for (int i = 0; i < tilesToApplyEffect.Count; i++)
                {
                    var _character = tilesToApplyEffect[i].myEntity.CharacterInTile;
                    if (_character != null)
                    {
                        RemoveHeatToCharacterCommand _command = new RemoveHeatToCharacterCommand(0, _character, heatToRemove);
                        heatCommandsToApply.Add(_command);
                    }
                }
            }
        }

        public override void Revert()
        {
            // Children are reverted last-first; with no earlier Execute or Preview the list is
            // empty.
            List<Command> inverseList = new List<Command>(heatCommandsToApply);
            inverseList.Reverse();
            for (int i = 0; i < inverseList.Count; i++)
            {
                inverseList[i].Revert();
            }
        }
    }
}
