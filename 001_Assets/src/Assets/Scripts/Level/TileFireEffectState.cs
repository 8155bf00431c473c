/*
 * Fire effect for a tile. It lasts three player turns and builds the commands a burning tile
 * applies to a damageable.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileFireEffectState : TileEffectState
{
    const float ATTACK_DURATION = 0.5f;
    const int DAMAGE_TO_ADD = 200;
    const int HEAT_TO_ADD = 400;
    const string ID = "FxF";
    const string DESCRIPTION = "tile_element_dest_fire";
    const int REMAINING_TURNS = 3;

    public TileFireEffectState() : base(ID, DESCRIPTION, ATTACK_DURATION, REMAINING_TURNS)
    {
    }

    /// <summary>
    /// Characters take 200 damage, gain 400 heat, lose their invincibility and trigger a random
    /// fire impact sound. Any other damageable takes only the 200 damage. All these commands carry
    /// an execute time of 0. Both lists end with a 0.5-second wait, so the hit plays out before
    /// later commands.
    /// </summary>
    public override List<Command> GetEffectsToApplyInTile(IDamageable _damageableToApplyEffect, TileBehaviour _tile)
    {
        if (_damageableToApplyEffect is Characters.CharacterBehaviour)
        {
            List<Command> commands = new List<Command>();
            commands.Add(new Modules.Commands.AddDamageToIDamageableCommand(0f, _damageableToApplyEffect, null, DAMAGE_TO_ADD));
            commands.Add(new Modules.Commands.AddHeatToCharacterCommand(0f, _damageableToApplyEffect as Characters.CharacterBehaviour, HEAT_TO_ADD));
            commands.Add(new CommandDeleteInvencibilityToCharacter(0f, _damageableToApplyEffect as Characters.CharacterBehaviour));
            commands.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_FIRE_LIST_SOUNDS, false));
            commands.Add(new CommandWait(attackDuration));
            return commands;
        }
        else
        {
            List<Command> commands = new List<Command>();
            commands.Add(new Modules.Commands.AddDamageToIDamageableCommand(0f, _damageableToApplyEffect, null, DAMAGE_TO_ADD));
            commands.Add(new CommandWait(attackDuration));
            return commands;
        }

    }
}
