/*
 * Acts as a global sound player that loads effects and music from Resources and plays each sound
 * on its own child AudioSource. Init must run first: it publishes the instance, finds the Effects
 * and Music mixer groups, applies the volumes and fills the effect dictionary that PlaySound and
 * PlayLoopedSoundFx look names up in. Music is either one looped track or a playlist of non-looped
 * tracks. The playlist coroutines set flags that Update reads to start the next track two seconds
 * after the current one ends. Every source goes through CreateAudioSource, which applies the mute
 * option.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;
using Backend;
using System.Collections;
using System.Linq;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    /// <summary>
    /// Maps clip name to clip for everything under Audio/Sfx and is filled once in Init.
    /// </summary>
    private Dictionary<string, AudioClip> m_soundFXDictionary;

    [HideInInspector]
    public AudioMixer m_audioMixer;

    /// <summary>
    /// Holds every effect source created so far, including looped ones. Destroyed sources stay in
    /// the list and are skipped by CheckMuteAudio through Unity's null check.
    /// </summary>
    List<AudioSource> m_sfxAudioSources = new List<AudioSource>();

    private AudioMixerGroup m_effectsGroup;
    private AudioMixerGroup m_musicGroup;

    private AudioSource m_musicAudioSource;
    private AudioSource m_loopedSoundsAudioSource;
    private AudioSource m_loopedAmbienceSoundsAudioSource;

    /// <summary>
    /// applicationIsMinimized blocks playlist advancing while the app is paused. isWaitingNextMusic
    /// stays true during the delay before the next track, so Update starts only one coroutine.
    /// </summary>
    bool applicationIsMinimized = false;
    bool isWaitingNextMusic = false;

    public void Init()
    {
        Instance = this;
        gameObject.name = "SoundManager";

        m_audioMixer = Resources.Load<AudioMixer>("Audio/Mixer/AudioMixer");
        // Takes the first group whose path matches, so the mixer must contain Effects and Music
        // groups or the index throws.
        m_effectsGroup = m_audioMixer.FindMatchingGroups("Effects")[0];
        m_musicGroup = m_audioMixer.FindMatchingGroups("Music")[0];

        m_soundFXDictionary = new Dictionary<string, AudioClip>();
        SetVolume();

        AudioClip[] sfxArray = Resources.LoadAll<AudioClip>("Audio/Sfx");
        foreach (AudioClip sfx in sfxArray)
        {
            // Dictionary.Add throws on a duplicate key, so two effect clips with the same name
            // under Audio/Sfx stop Init here.
            m_soundFXDictionary.Add(sfx.name, sfx);
        }

        AudioClip[] musicArray = Resources.LoadAll<AudioClip>("Audio/Music");
    }

    public void CheckMuteAudio()
    {
        bool _isMute = IgnitedSteelOptions.IsMute();

        for (int i = 0; i < m_sfxAudioSources.Count; i++)
        {
            if (m_sfxAudioSources[i] != null)
            {
                m_sfxAudioSources[i].mute = _isMute;
            }
        }

        if (m_musicAudioSource != null)
        {
            m_musicAudioSource.mute = _isMute;
        }

        if (m_loopedSoundsAudioSource != null)
        {
            m_loopedSoundsAudioSource.mute = _isMute;
        }

        if (m_loopedAmbienceSoundsAudioSource != null)
        {
            m_loopedAmbienceSoundsAudioSource.mute = _isMute;
        }
    }

    public void Update()
    {
        PlayNextMusic();
    }

    private void OnApplicationFocus()
    {
        applicationIsMinimized = false;
    }

    void OnApplicationPause()
    {
        applicationIsMinimized = true;
    }

    void PlayNextMusic()
    {
        // Acts only once the current playlist track has stopped on its own.
        // PlayLoopedBackgroundMusic clears both playlist flags, so a looped track is never
        // replaced here.
        if (!isWaitingNextMusic && !applicationIsMinimized && isPlayingCombatMusic && m_musicAudioSource != null && !m_musicAudioSource.isPlaying)
        { 
            isWaitingNextMusic = true;
            StartCoroutine(PlayNextCombatMusic(2));
        }

        if (!isWaitingNextMusic && !applicationIsMinimized && isPlayingRunNodeMusic && m_musicAudioSource != null && !m_musicAudioSource.isPlaying)
        {
            isWaitingNextMusic = true;
            StartCoroutine(PlayNextRunNodeMusic(2));
        }
    }

    public void SetVolume()
    {
        m_audioMixer.SetFloat("musicVolume", IgnitedSteelOptions.GetMixedVolumeMusic());
        m_audioMixer.SetFloat("sfxVolume", IgnitedSteelOptions.GetMixedVolumeSfx());
    }

    public void PlaySound(string audioName, bool randomPitch = false)
    {
        // An unknown name only logs an error; nothing is created or played.
        if (m_soundFXDictionary.ContainsKey(audioName))
        {
            AudioSource newAudioSource = CreateAudioSource(audioName, false, randomPitch);
            newAudioSource.outputAudioMixerGroup = m_effectsGroup;
            newAudioSource.clip = m_soundFXDictionary[audioName];
            newAudioSource.Play();

            m_sfxAudioSources.Add(newAudioSource);
            //añade componente que destruye el audiosource cuando la musica se pare
            newAudioSource.gameObject.AddComponent<DestroySound>().Init(newAudioSource);
        }
        else
        {
            Debug.LogError(audioName + " No esta en el diccionario de sonidos");
        }
    }

    public void PlaySoundFromList(List<string> soundList, bool randomPitch)
    {
        // Random.Range with ints excludes the upper bound, so any index of the list can be picked;
        // an empty list makes the lookup throw.
        PlaySound(soundList[Random.Range(0, soundList.Count)], randomPitch);
    }

    public void PlayLoopedSoundFx(string audioName, bool randomPitch = false, bool _isAmbientSound = false)
    {
        // Binds to one of the two looped fields, so the assignment below replaces that field
        // directly.
        ref AudioSource auxAudioSource = ref (_isAmbientSound ? ref m_loopedAmbienceSoundsAudioSource : ref m_loopedSoundsAudioSource);

        if (m_soundFXDictionary.ContainsKey(audioName))
        {
            // A source already held in this field is not stopped here, so StopLoopedSoundFx can
            // stop only the newest looped sound of each kind.
            auxAudioSource = CreateAudioSource(audioName, true, randomPitch);
            auxAudioSource.outputAudioMixerGroup = m_effectsGroup;
            auxAudioSource.clip = m_soundFXDictionary[audioName];
            auxAudioSource.Play();

            m_sfxAudioSources.Add(auxAudioSource);

            auxAudioSource.gameObject.AddComponent<DestroySound>().Init(auxAudioSource);
        }
        else
        {
            Debug.LogError(audioName + " No esta en el diccionario de sonidos");
        }
    }

    /// <summary>
    /// Destroys the GameObject of the chosen looped source. The field keeps the destroyed
    /// reference, which Unity's null check then treats as null.
    /// </summary>
    public void StopLoopedSoundFx(bool _isAmbient = false)
    {
        if (_isAmbient)
        {
            if (m_loopedAmbienceSoundsAudioSource != null)
            {
                Destroy(m_loopedAmbienceSoundsAudioSource.gameObject);
            }
        }
        else if (m_loopedSoundsAudioSource != null)
        {
            Destroy(m_loopedSoundsAudioSource.gameObject);
        }
    }

    //musica
    public void PlayLoopedBackgroundMusic(string audioName)
    {
        // Clearing both flags stops Update from advancing a playlist over this track.
        isPlayingCombatMusic = false;
        isPlayingRunNodeMusic = false;

        var Audioclip = Resources.Load<AudioClip>("Audio/Music/" + audioName);

        if (Audioclip != null)
        {
            // Asking for the track the music source already holds leaves it untouched instead of
            // restarting it.
            if (m_musicAudioSource == null || m_musicAudioSource.clip.name != audioName)
            {
                AudioSource newAudioSource = CreateAudioSource(audioName, true, false);
                newAudioSource.outputAudioMixerGroup = m_musicGroup;
                newAudioSource.clip = Audioclip;
                newAudioSource.Play();

                if (m_musicAudioSource != null)
                {
                    Destroy(m_musicAudioSource.gameObject);
                }
                m_musicAudioSource = newAudioSource;
            }
        }
    }

    public void StopBackgroundMusic()
    {
        isPlayingCombatMusic = false;
        isPlayingRunNodeMusic = false;

        // Both flags are cleared first, so Update does not start a new playlist track afterwards.
        if (m_musicAudioSource != null)
        {
            Destroy(m_musicAudioSource.gameObject);
        }
    }

    /// <summary>
    /// Track positions within the song lists; each list stays null until its coroutine first runs.
    /// </summary>
    int currentCombatMusic;
    int currentRunNodeMusic;

    List<string> combatSongsIDs;
    List<string> runNodeSongsIDs;

    bool isPlayingCombatMusic;
    bool isPlayingRunNodeMusic;

    public IEnumerator PlayNextCombatMusic(float _time)
    {
        isPlayingCombatMusic = true;
        isPlayingRunNodeMusic = false;

        yield return new WaitForSeconds(_time);
        // Cleared only after the delay, so Update can schedule the following track once this one
        // ends.
        isWaitingNextMusic = false;

        // The first call builds the list and starts at a random track; later calls advance from
        // the last index.
        if (combatSongsIDs == null || combatSongsIDs.Count == 0)
        {
            combatSongsIDs = new List<string>
            {
                "msc_Combat1",
                "msc_Combat2",
                "msc_Combat3",
                "msc_Combat4",
                "msc_Combat5",
                "msc_Combat6"
            };

            int startingSongIndex = Random.Range(0, combatSongsIDs.Count);
            currentCombatMusic = startingSongIndex;

            PlayNonLoopedMusic(combatSongsIDs[currentCombatMusic]);
        }
        else
        {
            currentCombatMusic++;
            // Wraps the index. With six songs, index 5 becomes 6 and Repeat(6, 6) gives 0, back to
            // the first track.
            currentCombatMusic = (int)Mathf.Repeat(currentCombatMusic, combatSongsIDs.Count);
            PlayNonLoopedMusic(combatSongsIDs[currentCombatMusic]);
        }
    }

    public IEnumerator PlayNextRunNodeMusic(float _time)
    {
        isPlayingRunNodeMusic = true;
        isPlayingCombatMusic = false;

        yield return new WaitForSeconds(_time);
        isWaitingNextMusic = false;

        // Follows the same scheme as the combat playlist, with three tracks: index 2 advances to 3
        // and wraps to 0.
        if (runNodeSongsIDs == null || runNodeSongsIDs.Count == 0)
        {
            runNodeSongsIDs = new List<string>
            {
                "msc_NodeMap1",
                "msc_NodeMap2",
                "msc_NodeMap3"
            };

            int startingSongIndex = Random.Range(0, runNodeSongsIDs.Count);
            currentRunNodeMusic = startingSongIndex;

            PlayNonLoopedMusic(runNodeSongsIDs[currentRunNodeMusic]);
        }
        else
        {
            currentRunNodeMusic++;
            currentRunNodeMusic = (int)Mathf.Repeat(currentRunNodeMusic, runNodeSongsIDs.Count);
            PlayNonLoopedMusic(runNodeSongsIDs[currentRunNodeMusic]);
        }
    }

    public void TryPlayNextRunNodeMusic()
    {
        // Starts the run node playlist with a zero delay only when it is not already the active
        // playlist, so repeated calls do not skip tracks.
        if (!isPlayingRunNodeMusic)
        {
            StartCoroutine(PlayNextRunNodeMusic(0));
        }
    }

    private void PlayNonLoopedMusic(string audioName)
    {
        var Audioclip = Resources.Load<AudioClip>("Audio/Music/" + audioName);

        if (Audioclip != null)
        {
            // Uses the same same-name check as PlayLoopedBackgroundMusic, but the clip does not
            // loop, so its end is what lets Update advance the playlist.
            if (m_musicAudioSource == null || m_musicAudioSource.clip.name != audioName)
            {
                AudioSource newAudioSource = CreateAudioSource(audioName, false, false);
                newAudioSource.outputAudioMixerGroup = m_musicGroup;
                newAudioSource.clip = Audioclip;
                newAudioSource.Play();

                if (m_musicAudioSource != null)
                {
                    Destroy(m_musicAudioSource.gameObject);
                }
                m_musicAudioSource = newAudioSource;
            }
        }
    }

    private AudioSource CreateAudioSource(string name, bool isLoop, bool randomPitch)
    {
        GameObject newGameObject = new GameObject(name);
        AudioSource newAudioSource = newGameObject.AddComponent<AudioSource>();

        // Sonido 2D reproducido con Play()
        newAudioSource.playOnAwake = false;
        newAudioSource.loop = isLoop;
        newAudioSource.spatialBlend = 0;
        newAudioSource.volume = 0.5f;

        // New sources follow the current mute option; older ones change only through
        // CheckMuteAudio.
        newAudioSource.mute = IgnitedSteelOptions.IsMute();

        if (randomPitch)
        {
            float pitch = Random.Range(0.9f, 1.1f);
            // Scales the default pitch by a random factor from 0.9 to 1.1.
            newAudioSource.pitch *= pitch;
        }

        newGameObject.transform.SetParent(this.transform);
        return newAudioSource;
    }

    public void SetLowPassFilter(float quantity)
    {
        m_audioMixer.SetFloat("LowPassFilterValue", quantity);
    }
    public void RemoveLowPassFilter()
    {
        m_audioMixer.SetFloat("LowPassFilterValue", 22000);
    }
}
