using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/*
 * Command to play a sound in the SoundFxManager
 * But has to be a unique sound, not part of a list
 */

public class PlaySoundCommand : Command
{
    private string soundToPlay;
	bool randomPitch;

    public PlaySoundCommand(float _executeTime, string _soundToPlay, bool randomPitch = false)
        : base(_executeTime)
    {
        soundToPlay = _soundToPlay;
		this.randomPitch = randomPitch;
    }

    public override void Execute()
    {
        // randomPitch is only forwarded; any pitch variation happens inside SoundManager.
        SoundManager.Instance.PlaySound(soundToPlay, randomPitch);
    }

    /// <summary>
    /// Nothing to undo: reverting does not stop a sound that has already played.
    /// </summary>
    public override void Revert()
    {
    }
}

/*
 * Command to play a sound in the SoundFxManager
 * Where the sound to play is a random sound from a list
 */

public class PlayRandomSoundFromList : Command
{
    private List<string> soundList;
	bool randomPitch;

    public PlayRandomSoundFromList(float _executeTime, List<string> _soundList, bool randomPitch = false)
        : base(_executeTime)
    {
        // Copied so the caller can reuse or change its list without changing the pool this command
        // picks from.
        soundList = new List<string>(_soundList);
		this.randomPitch = randomPitch;
    }

    public override void Execute()
    {
        SoundManager.Instance.PlaySoundFromList(soundList, randomPitch);
    }

    public override void Revert()
    {
    }
}

public class PlayLoopedSoundCommand : Command
{
    private string soundToPlay;

    public PlayLoopedSoundCommand(float _executeTime, string _soundToPlay)
        : base(_executeTime)
    {
        soundToPlay = _soundToPlay;
    }

    public override void Execute()
    {
        SoundManager.Instance.PlayLoopedSoundFx (soundToPlay, false,true);
    }

    public override void Revert()
    {
    }
}

public class StopLoopedSoundCommand : Command
{
    /// <summary>
    /// executeTime defaults to 0, so callers can queue the stop without giving a duration.
    /// </summary>
    public StopLoopedSoundCommand(float _executeTime = 0)
	: base(_executeTime)
    {
		
    }

    public override void Execute()
    {
		// No sound name is passed, so this does not target the loop started by one particular
		// PlayLoopedSoundCommand.
		SoundManager.Instance.StopLoopedSoundFx (true);
    }

    public override void Revert()
    {
    }
}
