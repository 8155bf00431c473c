using Characters;

// Command that, once an attack has added its heat, enters or leaves the overheated state of the attacker
public class CommandCheckOverheatedState : Command
{
    private CharacterBehaviour characterBehaviour;

    public CommandCheckOverheatedState(float _executeTime, CharacterBehaviour _characterBehaviour) : base(_executeTime)
    {
        characterBehaviour = _characterBehaviour;
    }

    public override void Execute()
    {
        // Heat states are only rechecked while previewed health is above zero, so a character
        // shown as destroyed never enters or leaves overheat.
        if (characterBehaviour.GetHealthPreview() > 0)
        {
            characterBehaviour.CheckHeatStates();
        }
    }

    public override void Revert()
    {
    }
}
