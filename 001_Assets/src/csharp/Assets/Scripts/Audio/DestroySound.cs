/*
 * Destroys its GameObject on the first Update in which the AudioSource passed to Init is not
 * playing.
 */
using UnityEngine;

public class DestroySound : MonoBehaviour
{
    AudioSource currentAudioSource;

    public void Init(AudioSource _currentAudioSource)
    {
        currentAudioSource = _currentAudioSource;
    }

    void Update()
    {
        if (!currentAudioSource.isPlaying)
        {
            Destroy(this.gameObject);
        }
    }
}
