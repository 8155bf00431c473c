/*
 * Scene-bound counterpart of PersistentSingleton: the first Awake stores the instance without
 * DontDestroyOnLoad, and later duplicates destroy their GameObject. Each closed type T has its own
 * static instance.
 */
using UnityEngine;

public class TemporalSingleton<T> : MonoBehaviour where T : Component
{
    private static T instance;
    public static T Instance  {
        get { return instance; }
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
        else
        {
            Debug.Log("Singleton duplicado");
            Destroy(gameObject);
        }
    }
}
