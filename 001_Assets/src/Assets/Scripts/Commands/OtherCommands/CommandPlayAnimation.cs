using UnityEngine;
using Characters;

/*
 * Command to create a special animation in our character/enemy
 * animationID being the (correct) identifier of the animation we want to play
 */
public class PlayAnimationCommand : Command
{
    private CharacterBehaviour characterBehaviour;
    private string animationID;

    public PlayAnimationCommand(float _executeTime, CharacterBehaviour _characterBehaviour, string _animationID)
        : base(_executeTime)
    {
        characterBehaviour = _characterBehaviour;

        animationID = _animationID;
    }

    public override void Execute()
    {
        // animationID is passed straight to Animator.Play, so it must match a state name in that
        // animator.
        characterBehaviour.CharacterAnimator.Play(animationID);
    }

    public override void Revert()
    {
    }
}
