using Characters;

// Command that shows the player that a mecha has just overheated: the camera centres on it and the overheat sound plays
public class CommandOverheatedMechaFeedback : Command
{
    private CharacterBehaviour overheatedCharacter;

    public CommandOverheatedMechaFeedback(float _executeTime, CharacterBehaviour _overheatedCharacter) : base(_executeTime)
    {
        overheatedCharacter = _overheatedCharacter;
    }

    public override void Execute()
    {
        overheatedCharacter.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(overheatedCharacter.gameObject, 3f);
        SoundManager.Instance.PlaySound(SoundString.OVER_HEAT_REACHED_SOUND, false);
    }

    public override void Revert()
    {
    }
}
