// Stand-in for Unity audio (UnityEngine.AudioSource, UnityEngine.Audio.AudioMixer, AudioMixerGroup): holds its settings, plays nothing aloud.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    // Plays its clip for the clip's length, in real time.
    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_PlayOnAwake = true;
        double playedAt;
        bool playing;
        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float spatialBlend { get; set; }

        public bool isPlaying => playing && m_Clip != null
            && (loop || (Time.unscaledTimeAsDouble - playedAt) * Mathf.Abs(pitch) < m_Clip.length);

        public void Play()
        {
            playing = true;
            playedAt = Time.unscaledTimeAsDouble;
        }

        public void Stop() => playing = false;

        void OnEnable() { if (m_PlayOnAwake && m_Clip != null) Play(); }
        void OnDisable() => Stop();
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        // The mixer asset is missing art: its groups are made blank, named by the path first asked for.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            var found = groups.FindAll(g => g.name.StartsWith(subPath));
            if (found.Count == 0) { var g = new AudioMixerGroup { name = subPath }; groups.Add(g); found.Add(g); }
            return found.ToArray();
        }

        public bool SetFloat(string name, float value)
        {
            exposed[name] = value;
            return true;
        }
    }
}
