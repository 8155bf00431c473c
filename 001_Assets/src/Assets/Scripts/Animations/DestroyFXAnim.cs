/*
 * Offers a public method that destroys this component's whole GameObject, not just the component.
 */
using UnityEngine;

public class DestroyFXAnim : MonoBehaviour
{
    public void DestroyFX()
    {
        Destroy(this.gameObject);
    }
}
