/*
 * Sound emitter component that sends play requests to the SellarioSoundChannels singleton with a
 * random pitch. The channels object lends pooled AudioSource transforms by parenting them here
 * through GiveAudioSource, and takes them back through ReturnAudioSource. The emitter keeps a list
 * of the lent transforms, and when it is destroyed it moves any still parented here back under the
 * channels object.
 */
using System.Collections.Generic;
using BraraVio.Unity.Runtime.Common;
using BraraVio.Unity.Runtime.Utils.Extensions;
using UnityEngine;


namespace ZaltaVio.Runtime.Sounds
{
  //Sepparation of concerns
  //SellarioAudioSource - class that emits sounds by "pulling" sound channels from SellarioSoundChannels and playing sounds from the bank (SellarioSoundBank)
  //SellarioSoundChannels - manages channels, these can be either in use or free..
  //SellarioSoundBank - a bank with clips (for sound effects)
  public class SellarioAudioSource : MonoBehaviour
  {
    /// <summary>
    /// Passed as loopTimes, this makes SellarioSoundChannels loop the clip with a 360000-second
    /// play time instead of a counted length.
    /// </summary>
    public const int LOOP_INDEFINITELY = -1;

    private List<Transform> _currentAudioSourceTransforms;

    private void Awake()
    {
      _currentAudioSourceTransforms = new List<Transform>();
    }

    /// <summary>
    /// Pitch is drawn once per call with Random.Range(minPitch, maxPitch), so 0.9 and 1.1 give a
    /// value between them and the defaults give exactly 1. Regular plays alongside this emitter's
    /// other sounds, while the destructive variant stops them first.
    /// </summary>
    public void PlaySoundRegular(string id, float minPitch = 1.0f, float maxPitch = 1.0f, int loopTimes = 1, float volumeMultiplier = 1.0f)
    {
      SingletonBehaviour<SellarioSoundChannels>.Get().PlaySound(id, this, false, UnityEngine.Random.Range(minPitch, maxPitch), loopTimes, volumeMultiplier);
    }

    public void PlaySoundDestructive(string id, float minPitch = 1.0f, float maxPitch = 1.0f, int loopTimes = 1, float volumeMultiplier = 1.0f)
    {
      SingletonBehaviour<SellarioSoundChannels>.Get().PlaySound(id, this, true, UnityEngine.Random.Range(minPitch, maxPitch), loopTimes, volumeMultiplier);
    }

    public void StopAllSounds()
    {
      SellarioSoundChannels snd = SingletonBehaviour<SellarioSoundChannels>.Get();

      if (snd != null)
        snd.StopAllSounds(this);
    }
    
    public void GiveAudioSource(Transform audioSourceTransform)
    {
      // A duplicate is only logged; the call still goes on.
      if (_currentAudioSourceTransforms.Contains(audioSourceTransform))
        Debug.LogError("[SellarioAudioSource::GiveAudioSource] Receiving an audio source that we already have!");

      ReComposeAudioSourceList();

      audioSourceTransform.SetParent(transform);
      // Zeroing the local position after reparenting puts the source exactly at the emitter, so it
      // plays from this object and moves with it.
      audioSourceTransform.localPosition = Vector3.zero;

      _currentAudioSourceTransforms.Add(audioSourceTransform);
    }

    public void ReturnAudioSource(Transform audioSourceTransform)
    {
      _currentAudioSourceTransforms.Remove(audioSourceTransform);
    }

    private void OnDestroy()
    {
      ReturnAudioSourcesToChannels();
    }

    private void ReturnAudioSourcesToChannels()
    {
      SellarioSoundChannels snd = SingletonBehaviour<SellarioSoundChannels>.Get();

      if (snd != null)
      {
        ReComposeAudioSourceList();

        if (_currentAudioSourceTransforms.Count > 0)
        {
          for (int i = 0; i < _currentAudioSourceTransforms.Count; i++)
          {
            Transform audioSourceTransform = _currentAudioSourceTransforms[i];

            // Unity objects that were destroyed compare equal to null, so those entries are
            // skipped.
            if (audioSourceTransform == null)
              continue;

            audioSourceTransform.SetParent(snd.transform);
            audioSourceTransform.localPosition = Vector3.zero;
          }

          _currentAudioSourceTransforms.Clear();
        }
      }
    }

    //This guarantees updated references
    private void ReComposeAudioSourceList()
    {
      // Keeps only the entries still parented here and drops sources the channels object has
      // already moved elsewhere.
      _currentAudioSourceTransforms.CopyTo(out List<Transform> backupAudioSourceTransformsList);
      _currentAudioSourceTransforms.Clear();

      for (int i = 0; i < backupAudioSourceTransformsList.Count; i++)
      {
        if (backupAudioSourceTransformsList[i].parent == transform)
          _currentAudioSourceTransforms.Add(backupAudioSourceTransformsList[i]);
      }

      backupAudioSourceTransformsList.Clear();
    }
  }
}
