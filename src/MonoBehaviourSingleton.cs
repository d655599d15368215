/*
 * Gives each subclass T one shared component that survives scene loads. The Instance getter finds
 * an existing one or creates a new GameObject named after T, and Awake registers the first
 * instance and calls Init.
 */
using UnityEngine;

public abstract class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviourSingleton<T>
{
    protected static T instance;
    public abstract void Init();

    public static T Instance
    {
        get
        {
            if (object.ReferenceEquals(instance, null))
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (object.ReferenceEquals(instance, null))
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
        // The setter only replaces an instance that is already set; while the field is null,
        // assignments are ignored.
        set
        {
            if (!object.ReferenceEquals(instance, null))
            {
                instance= value;
            }
        }
    }

    public void Load()
    {
    }

    protected void Awake()
    {
        // Only the first Awake registers itself and calls Init; a later copy destroys itself.
        if ((MonoBehaviourSingleton<T>.instance == null))
        {
            MonoBehaviourSingleton<T>.instance = this as T;
        }
        else if (MonoBehaviourSingleton<T>.instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        MonoBehaviourSingleton<T>.instance.Init();
    }

    void OnApplicationQuit()
    {
    }
}
