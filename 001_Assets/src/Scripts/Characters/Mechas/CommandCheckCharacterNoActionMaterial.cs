using Characters.Mechas;

// Command that switches a mecha to (or from) the "no actions left" material once its turn actions have been executed
public class CommandCheckCharacterNoActionMaterial : Command
{
    private MechaBehaviour mechaBehaviour;
    private bool hasToUseNoActionMaterial;
    private bool previousNoActionMaterial;

    public CommandCheckCharacterNoActionMaterial(float _executeTime, MechaBehaviour _mechaBehaviour, bool _hasToUseNoActionMaterial) : base(_executeTime)
    {
        mechaBehaviour = _mechaBehaviour;
        hasToUseNoActionMaterial = _hasToUseNoActionMaterial;
    }

    public override void Execute()
    {
        previousNoActionMaterial = mechaBehaviour.MyCharacterEntity.currentCharacterInfo.hasToUseNoActionMaterial;
        mechaBehaviour.SetCharacterUseNoActionMaterial(hasToUseNoActionMaterial);
    }

    public override void Revert()
    {
        mechaBehaviour.SetCharacterUseNoActionMaterial(previousNoActionMaterial);
    }
}
