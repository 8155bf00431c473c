/*
 * Destroys its GameObject on the first frame the particle system's time reaches the duration set
 * in its main module.
 */
using UnityEngine;

public class DestroyFX : MonoBehaviour
{
    [SerializeField]
    ParticleSystem myParticleSystem;

    void Update()
    {
        if (myParticleSystem.time >= myParticleSystem.main.duration)
        {
            Destroy(gameObject);
        }
    }
}
