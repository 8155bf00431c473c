using UnityEngine;

/*
 *Command to create a command to rotate the shoulders and weapons of the player to the desired angle
 */
public class RotateCharacterCommand : Command
{

    private Characters.CharacterBehaviour attacker;
    private Vector2Int positionToAim;


    public RotateCharacterCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _positionToAim)
        : base(_executeTime)
    {
        attacker = _attacker;
        positionToAim = _positionToAim;
    }

    public override void Execute()
    {
        // The torso is reset first so the new body facing is not combined with a leftover torso
        // angle.
        attacker.ResetCharacterTorsoRotation();
        // Grid x maps to world x and grid y to world z, at height 0.
        attacker.RotateCharacterFacingPosition(new Vector3(positionToAim.x, 0f, positionToAim.y));
    }

    public override void Revert()
    {

    }

}
