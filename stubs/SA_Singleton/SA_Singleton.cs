// Stand-in for the Android plug-in's singleton base: the one T, made on first use on an object that
// is kept across scene loads.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    static T current;

    public static T Instance
    {
        get
        {
            if (!current)
            {
                var host = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(host);
                current = host.AddComponent<T>();
            }
            return current;
        }
    }

    public static T instance => Instance;
}
