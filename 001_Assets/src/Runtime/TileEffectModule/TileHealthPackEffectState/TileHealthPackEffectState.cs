/*
 * Health-pack tile effect, built with zero attack duration and 10 remaining turns. When a
 * character is the target, it returns commands that heal that character by 800, remove the pack
 * from the tile and play a heal sound. Any other damageable gets an empty list, so the pack stays
 * where it is.
 */
using System.Collections.Generic;
using Modules;
using Modules.Commands;

public class TileHealthPackEffectState : TileEffectState
{
    const float ATTACK_DURATION = 0f;
    const int HEALTH_TO_ADD = 800;
    const string ID = "FxH";
    const string DESCRIPTION = "tile_element_health_pack";
    const int REMAINING_TURNS = 10;

    public TileHealthPackEffectState() : base(ID, DESCRIPTION, ATTACK_DURATION, REMAINING_TURNS)
    {
        
    }

    public override List<Command> GetEffectsToApplyInTile(IDamageable _damageableToApplyEffect, TileBehaviour _tile)
    {
        if (_damageableToApplyEffect is Characters.CharacterBehaviour)
        {
            List<Command> commandList = new List<Command>();
            // The same character is passed as both the target and the source of the heal.
            commandList.Add(new AddHealthToCharacterCommand(0f, _damageableToApplyEffect as Characters.CharacterBehaviour, _damageableToApplyEffect as Characters.CharacterBehaviour, HEALTH_TO_ADD));
            commandList.Add(new CommandDestroyHealthPackEffectInTile(0f, _tile));
            commandList.Add(new PlaySoundCommand(0f, "heal_sound1", false));

            return commandList;
        }

        return new List<Command>();
    }
}
