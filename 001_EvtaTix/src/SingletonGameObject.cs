using UnityEngine;

/// <summary>
/// A singleton for GameObjects: Instance returns the component of type T that the scene holds, or
/// creates a GameObject carrying one when none exists yet.
/// </summary>
/// <remarks>
/// Sample: public class MyManager : SingletonGameObject&lt;MyManager&gt; {}
/// PersistentSingletonGameObject keeps the object across scene loads.
/// </remarks>
public abstract class SingletonGameObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    /// <summary>
    /// True while an instance is alive; unlike Instance it never creates one.
    /// </summary>
    public static bool Exists
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }

            return _instance != null;
        }
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }

            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }

            return _instance;
        }
    }

    public virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
