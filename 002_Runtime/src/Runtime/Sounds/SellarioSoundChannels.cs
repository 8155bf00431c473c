/*
 * Fixed pool of sound channels, each owning an AudioSource cloned from a template in Awake.
 * PlaySound gets a clip from SellarioSoundBank and can first stop the emitter's current sounds. It
 * then loads the first idle channel, or takes over the busy one with the least time left, and
 * loading parents that AudioSource under the emitter. Update counts down each busy channel and
 * clears it once its time expires, which moves the AudioSource back under this object. Channel
 * state lives in a struct array, so each change is made on a copy that is written back, or through
 * a ref into the array.
 */
using Cysharp.Text;
using BraraVio.Unity.Runtime.Common;
using BraraVio.Unity.Runtime.Time;
using UnityEngine;


namespace ZaltaVio.Runtime.Sounds
{
  public class SellarioSoundChannels : SingletonBehaviour<SellarioSoundChannels>
  {
    /// <summary>
    /// Read once in Awake to size both arrays; every loop runs up to this field, so it must not
    /// change afterwards.
    /// </summary>
    [SerializeField, Range(0, 64)] public int ChannelCount;
    [SerializeField, Range(0.0f, 1.0f)] public float SoundVolume;
    [SerializeField] public AudioSource UniversalAudioSourceGameObject;

    private struct SoundChannel
    {
      /// <summary>
      /// Instance id of the emitter, matched in StopAllSounds; it is -1 after ClearChannel.
      /// </summary>
      public int GOInstanceId;

      public SellarioAudioSource Emitter;
      public AudioSource AudioSource;

      public bool IsPlayingSound;

      public float PlayTimeRemaining;

      public float Pitch;
      public bool IsLooping;
      public int NLoops;

      public float Volume;

    }

    private const float FREE_CHANNEL_THRESHOLD = 0.0f;

    private SoundChannel[] _channels;
    private AudioSource[] _audioSourceGameObjects;

    public override void Awake()
    {
      base.Awake();

      _channels = new SoundChannel[ChannelCount];
      _audioSourceGameObjects = new AudioSource[ChannelCount];

      for (int i = 0; i < ChannelCount; i++)
      {
        _audioSourceGameObjects[i] = Instantiate(UniversalAudioSourceGameObject, transform);
        // Indices below 10 get a leading zero, so channel 7 is named SELLARIO_SOUND_CHANNEL_07 and
        // channel 12 SELLARIO_SOUND_CHANNEL_12.
        _audioSourceGameObjects[i].name = i < 10 ? ZString.Concat("SELLARIO_SOUND_CHANNEL_0", i) : ZString.Concat("SELLARIO_SOUND_CHANNEL_", i);

        _channels[i].AudioSource = _audioSourceGameObjects[i];
      }
    }

    private void Update()
    {
      float dt = SellarioTime.deltaTime;

      for (int i = 0; i < ChannelCount; i++)
      {
        if (_channels[i].IsPlayingSound)
        {
          SoundChannel chan = _channels[i];

          // A channel is freed one frame after its time reaches zero or less. With 0.01 s left and
          // dt 0.016, the first frame only lowers it to -0.006; the next frame takes it to -0.022
          // and clears it.
          if (chan.PlayTimeRemaining <= 0.0f)
          {
            chan.PlayTimeRemaining -= dt;

            if (chan.PlayTimeRemaining < 0.0f)
              ClearChannel(ref chan);
          }
          else
            chan.PlayTimeRemaining -= dt;

          _channels[i] = chan;
        }
      }
    }

    public void PlaySound(string audioId, SellarioAudioSource emitter, bool destroysPrevious, float pitch, int loopTimes, float volume)
    {
      AudioClip clip = SingletonBehaviour<SellarioSoundBank>.Get().GetClip(audioId);

      if (clip == null)
      {
        Debug.LogError("SellarioSoundChannels/PlaySound(): A sound clip with the following name does not exist: " + audioId);
        return;
      }

      if (destroysPrevious)
        StopAllSounds(emitter);

      // Looping is on only when loopTimes is above 1 or equals -1, so 0 and 1 both play once.
      PlaySoundRegular(clip, emitter, pitch, loopTimes > 1 || loopTimes == -1, loopTimes, volume);
    }

    /// <summary>
    /// Takes the first idle channel. If none is idle, it takes the busy channel with the smallest
    /// remaining time, the earliest index on ties. The search starts at 99999, so if every channel
    /// has more time left, for example all looping indefinitely at 360000, channel 0 is taken.
    /// </summary>
    private void PlaySoundRegular(AudioClip clip, SellarioAudioSource emitter, float pitch, bool loop, int loopTimes, float volume)
    {
      float lowestPlayTime = 99999.0f;
      int lowestIndex = 0;

      for (int i = 0; i < ChannelCount; i++)
      {
        SoundChannel chan = _channels[i];

        if (!chan.IsPlayingSound)
        {
          LoadChannel(ref chan, clip, emitter, pitch, loop, loopTimes, volume);
          _channels[i] = chan;
          return;
        }

        if (chan.PlayTimeRemaining < lowestPlayTime)
        {
          lowestPlayTime = chan.PlayTimeRemaining;
          lowestIndex = i;
          continue;
        }
      }

      LoadChannel(ref _channels[lowestIndex], clip, emitter, pitch, loop, loopTimes, volume);
    }

    public void StopAllSounds(SellarioAudioSource emitter)
    {
      for (int i = 0; i < ChannelCount; i++)
      {
        SoundChannel chan = _channels[i];

        if (chan.IsPlayingSound && emitter.GetInstanceID() == chan.GOInstanceId)
        {
          ClearChannel(ref chan);
          _channels[i] = chan;
        }
      }
    }

    private void LoadChannel(
      ref SoundChannel channel,
      AudioClip clip,
      SellarioAudioSource emitter,
      float pitch,
      bool loop,
      int loopTimes,
      float volume)
    {
      // When a busy channel is taken over, its AudioSource is first reclaimed from the previous
      // emitter, so that emitter's list no longer holds it.
      if (channel.Emitter != null)
        GetAudioSourceBack(channel.Emitter, channel.AudioSource.transform);

      channel.Emitter = emitter;
      channel.GOInstanceId = emitter.GetInstanceID();

      channel.AudioSource.clip = clip;

      channel.IsPlayingSound = true;

      // Playback time shrinks as pitch rises: a 2 s clip at pitch 2 lasts 1 s.
      channel.PlayTimeRemaining = clip.length / pitch;

      channel.Pitch = pitch;
      channel.IsLooping = loop;

      channel.NLoops = loopTimes;

      channel.Volume = SoundVolume * volume;

      if (channel.IsLooping)
      {
        // Counted loops multiply the length: 3 loops of a 2 s clip at pitch 1 give 6 s, after
        // which Update clears the channel and stops the looping source. A value of -1 keeps the
        // channel for 360000 s.
        if (loopTimes == -1)
          channel.PlayTimeRemaining = 360000.0f; /*100 hours - infinite!*/
        else
          channel.PlayTimeRemaining = clip.length * loopTimes / pitch;
      }

      channel.AudioSource.pitch = channel.Pitch;
      channel.AudioSource.loop = channel.IsLooping;

      channel.AudioSource.volume = channel.Volume;

      channel.AudioSource.enabled = true;

      emitter.GiveAudioSource(channel.AudioSource.transform);

      channel.AudioSource.Play();
    }

    private void ClearChannel(ref SoundChannel channel)
    {
      if (channel.Emitter != null)
        GetAudioSourceBack(channel.Emitter, channel.AudioSource.transform);

      channel.Emitter = null;
      channel.GOInstanceId = -1;

      channel.AudioSource.clip = null;

      channel.IsPlayingSound = false;

      channel.PlayTimeRemaining = 0.0f;

      channel.Pitch = 1.0f;
      channel.IsLooping = false;

      channel.NLoops = 0;

      channel.Volume = SoundVolume;

      channel.AudioSource.pitch = channel.Pitch;
      channel.AudioSource.loop = channel.IsLooping;

      channel.AudioSource.volume = SoundVolume;

      channel.AudioSource.enabled = false;

      channel.AudioSource.Stop();
    }

    /// <summary>
    /// Removes the transform from the emitter's list before reparenting it here at zero local
    /// position, so the emitter and the pool agree on which one holds it.
    /// </summary>
    private void GetAudioSourceBack(SellarioAudioSource emitter, Transform audioSourceTransform)
    {
      emitter.ReturnAudioSource(audioSourceTransform);

      audioSourceTransform.SetParent(transform);
      audioSourceTransform.localPosition = Vector3.zero;
    }
  }
}
