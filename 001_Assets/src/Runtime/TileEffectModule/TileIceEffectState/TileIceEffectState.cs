/*
 * Ice tile effect, built with 0.5 attack duration and 3 remaining turns, that returns the commands
 * to run against whatever damageable stands on the tile. Every damageable takes 200 damage with no
 * attacker. Characters also lose 400 heat and their invincibility, and trigger an impact sound.
 * Both branches end with a wait of the inherited attackDuration.
 */
using System.Collections.Generic;
using Modules.Commands;

public class TileIceEffectState : TileEffectState
{
    const float ATTACK_DURATION = 0.5f;
    const int DAMAGE_TO_ADD = 200;
    const int HEAT_TO_REMOVE = 400;
    const string ID = "FxI";
    const string DESCRIPTION = "tile_element_dest_ice";
    const int REMAINING_TURNS = 3;

    public TileIceEffectState() : base(ID, DESCRIPTION, ATTACK_DURATION, REMAINING_TURNS)
    {

    }

    public override List<Command> GetEffectsToApplyInTile(IDamageable _damageableToApplyEffect, TileBehaviour _tile)
    {
        if (_damageableToApplyEffect is Characters.CharacterBehaviour)
        {
            List<Command> commandList = new List<Command>();
            // No attacker is given, so the damage feedback created by AddDamage receives null as
            // its attacker.
            commandList.Add(new AddDamageToIDamageableCommand(0f, _damageableToApplyEffect, null, DAMAGE_TO_ADD));
            commandList.Add(new Modules.Commands.RemoveHeatToCharacterCommand(0f, _damageableToApplyEffect as Characters.CharacterBehaviour, HEAT_TO_REMOVE));
            commandList.Add(new CommandDeleteInvencibilityToCharacter(0f, _damageableToApplyEffect as Characters.CharacterBehaviour));
            commandList.Add(new PlaySoundCommand(0f, "impact_ice_sound1", false));
            // The wait is the last command in the list, so it follows all effect commands of this
            // tile.
            commandList.Add(new CommandWait(attackDuration));

            return commandList;
        }
        else
        {
            List<Command> commandList = new List<Command>();
            commandList.Add(new AddDamageToIDamageableCommand(0f, _damageableToApplyEffect, null, DAMAGE_TO_ADD));
            commandList.Add(new CommandWait(attackDuration));
            return commandList;
        }
    }
}
