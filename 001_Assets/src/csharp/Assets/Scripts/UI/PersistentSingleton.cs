/*
 * Generic singleton that survives scene loads: the first object to Awake is stored and marked
 * DontDestroyOnLoad, and any later one logs and destroys its whole GameObject.
 */
using UnityEngine;

public class PersistentSingleton<T> : MonoBehaviour where T : Component
{
    private static T instance;
    public static T Instance
    {
        get { return instance; }
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            // This stays null unless the object actually is a T, so T should be the subclass
            // itself.
            instance = this as T;
        }
        else
        {
            Debug.Log("Singleton duplicado");
            Destroy(gameObject);
        }
    }
}
