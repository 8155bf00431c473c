/*
 * For each attacked tile that holds a character, creates and runs one
 * CommandDeleteInvencibilityToCharacter and keeps it, so that Revert can undo those child commands
 * in reverse order.
 */
using System.Collections.Generic;

// Command that breaks the invincibility of the characters standing on the attacked tiles
public class CommandDeleteInvencibility : Command
{
    private List<TileBehaviour> tilesToApplyEffect;
    private List<Command> deleteInvencibilityCommands = new List<Command>();

    public CommandDeleteInvencibility(float _executeTime, List<TileBehaviour> _tilesToApplyEffect) : base(_executeTime)
    {
        // The list is copied, so later changes to the caller's list don't change which tiles this
        // command affects.
        tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
    }

    public override void Execute()
    {
        // Cleared first, so a repeated Execute doesn't keep child commands from an earlier run.
        deleteInvencibilityCommands.Clear();
        for (int i = 0; i < tilesToApplyEffect.Count; i++)
        {
            if (tilesToApplyEffect[i].myEntity.CharacterInTile != null)
            {
                Command deleteCommand = new CommandDeleteInvencibilityToCharacter(0, tilesToApplyEffect[i].myEntity.CharacterInTile);
                deleteCommand.Execute();
                deleteInvencibilityCommands.Add(deleteCommand);
            }
        }
    }

    public override void Revert()
    {
        // Goes last to first, undoing the child commands in the opposite order to Execute.
        for (int i = deleteInvencibilityCommands.Count - 1; i >= 0; i--)
        {
            deleteInvencibilityCommands[i].Revert();
        }
        deleteInvencibilityCommands.Clear();
    }
}
