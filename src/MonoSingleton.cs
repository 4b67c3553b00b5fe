using UnityEngine;

/// <summary>
/// A manager that lives on its own GameObject, made on first use and kept across scenes, the way
/// PlayerDataManager is. Init runs once, when it is made.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject singleton = new GameObject("(Singleton)" + typeof(T).Name);
                DontDestroyOnLoad(singleton);
                _instance = singleton.AddComponent<T>();
                _instance.Init();
            }
            return _instance;
        }
    }

    protected virtual void Init()
    {
    }
}
