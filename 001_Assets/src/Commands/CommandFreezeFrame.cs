/*
 * Freezes gameplay for a real-time duration. The coroutine runs on the given character, sets the
 * master time scale to 0, waits, then sets it back to 1. Revert does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommandFreezeFrame : Command
{
    Characters.CharacterBehaviour characterBehaviour;
    float freezeTime;

    public CommandFreezeFrame(float _executeTime, float _freezeTime, Characters.CharacterBehaviour _characterBehaviour) : base(_executeTime)
    {
        characterBehaviour = _characterBehaviour;
        freezeTime = _freezeTime;
    }

    public override void Execute()
    {
        characterBehaviour.StartCoroutine(FreezeFrames());
    }

    private IEnumerator FreezeFrames()
    {
        TemporalSingleton<MasterController>.Instance.SetTimeScale(0);
        // The wait uses unscaled time because a scaled wait would never end while the time scale
        // is 0.
        yield return new WaitForSecondsRealtime(freezeTime);
        TemporalSingleton<MasterController>.Instance.SetTimeScale(1);
    }

    public override void Revert()
    {
    }
}
