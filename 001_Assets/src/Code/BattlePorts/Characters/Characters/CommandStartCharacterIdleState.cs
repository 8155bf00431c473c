/*
 * A command whose Execute puts the stored character into its idle state; Revert is empty, so
 * reverting the command changes nothing.
 */
using UnityEngine;

public class CommandStartCharacterIdleState : Command
{
    Characters.CharacterBehaviour currentCharacter;

    public CommandStartCharacterIdleState(float _executeTime, Characters.CharacterBehaviour _currentCharacter) : base(_executeTime)
    {
        currentCharacter = _currentCharacter;
    }

    public override void Execute()
    {
        currentCharacter.StartIdleState();
    }

    public override void Revert()
    {
    }
}
