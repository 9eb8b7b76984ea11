using UnityEngine;

/// <summary>
/// One live component of type T. GetSingleton creates a GameObject named after T that carries it
/// when none lives, and again after the last one was destroyed.
/// </summary>
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T GetSingleton()
    {
        if (instance == null)
        {
            instance = new GameObject(typeof(T).Name).AddComponent<T>();
        }
        return instance;
    }
}
