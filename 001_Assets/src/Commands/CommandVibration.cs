/*
 * When executed, vibrates the controller for the given duration, but only if input is not
 * currently coming from the mouse.
 */
using UnityEngine;

public class CommandControllerVibration : Command
{
    float duration;

    public CommandControllerVibration(float _executeTime, float _duration) : base(_executeTime)
    {
        duration = _duration;
    }

    public override void Execute()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            InputManager.instance.ControllerVibration(duration);
        }
    }

    public override void Revert()
    {
    }
    
}
