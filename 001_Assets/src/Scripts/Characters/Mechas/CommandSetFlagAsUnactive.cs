using Characters.Mechas;

// Command that folds the mecha's status flag back to its contracted form once its turn has been executed
public class CommandSetFlagAsUnactive : Command
{
    private MechaBehaviour mechaBehaviour;

    public CommandSetFlagAsUnactive(float _executeTime, MechaBehaviour _mechaBehaviour) : base(_executeTime)
    {
        mechaBehaviour = _mechaBehaviour;
    }

    public override void Execute()
    {
        mechaBehaviour.ChangeBetweenFlags(false);
    }

    public override void Revert()
    {
        mechaBehaviour.ChangeBetweenFlags(true);
    }
}
