/*
 * Removes one character's invincibility as an undoable command, and remembers whether it really
 * removed it, so that Revert restores invincibility only in that case.
 */
using Characters;

// Command that breaks the invincibility of a character when it is hit (attacks, tile effects)
public class CommandDeleteInvencibilityToCharacter : Command
{
    private CharacterBehaviour characterToApplyEffect;
    private bool hasDeletedInvencibility;

    public CommandDeleteInvencibilityToCharacter(float _executeTime, CharacterBehaviour _characterToApplyEffect) : base(_executeTime)
    {
        characterToApplyEffect = _characterToApplyEffect;
    }

    public override void Execute()
    {
        if (characterToApplyEffect.MyCharacterEntity.currentCharacterInfo.isInvincible)
        {
            characterToApplyEffect.DeleteCharacterInvincibility();
            // The flag is read again after the call and is set only if the character is no longer
            // invincible, so Revert never grants invincibility that this command didn't take.
            hasDeletedInvencibility = !characterToApplyEffect.MyCharacterEntity.currentCharacterInfo.isInvincible;
        }
    }

    public override void Revert()
    {
        if (hasDeletedInvencibility)
        {
            hasDeletedInvencibility = false;
            characterToApplyEffect.SetCharacterAsInvincible();
        }
    }
}
