/*
 * Offers public hooks that play a named sound through SoundManager and spawn a particle prefab as
 * a child at this transform's position and rotation.
 */
using UnityEngine;

public class InstantiateAnimationEvent : MonoBehaviour
{
    public void PlaySound(string soundName)
    {
        SoundManager.Instance.PlaySound(soundName, false);
    }

    public void InstantiateParticle(GameObject particle)
    {
        Instantiate(particle, this.transform.position, this.transform.rotation, this.transform);
    }
}
