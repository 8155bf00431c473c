/*
 * Singleton that sends every interface sound through one serialized SellarioAudioSource, so
 * destructive plays and StopAllInterfaceSounds act on all interface sounds together.
 */
using BraraVio.Unity.Runtime.Common;
using UnityEngine;


namespace ZaltaVio.Runtime.Sounds
{
  public class SellarioInterfaceSoundsManager : SingletonBehaviour<SellarioInterfaceSoundsManager>
  {
    [Header("Global AudioSource for interface (multi-channel)")]
    [SerializeField] private SellarioAudioSource _sellarioAudioSource;

    public override void Awake()
    {
      base.Awake();
    }

    /// <summary>
    /// nLoops defaults to 0 here instead of the emitter's 1. The channels loop only for values
    /// above 1 or for -1, so both defaults play the clip once.
    /// </summary>
    public void PlayInterfaceSoundRegular(
      string clipName,
      float minPitch = 1.0f,
      float maxPitch = 1.0f,
      int nLoops = 0,
      float volumeModifier = 1.0f)
    {
      _sellarioAudioSource.PlaySoundRegular(clipName, minPitch, maxPitch, nLoops, volumeModifier);
    }

    public void PlayInterfaceSoundDestructive(
      string clipName, 
      float minPitch = 1.0f, 
      float maxPitch = 1.0f, 
      int nLoops = 0, 
      float volumeModifier = 1.0f)
    {
      _sellarioAudioSource.PlaySoundDestructive(clipName, minPitch, maxPitch, nLoops, volumeModifier);
    }
    
    public void StopAllInterfaceSounds()
    {
      _sellarioAudioSource.StopAllSounds();
    }
  }
}
