/*
 * Lazily makes one T per type: when no live instance is held, Instance creates a GameObject named
 * after T, adds T and keeps it across scene loads.
 */
using UnityEngine;

/// <summary>
/// Instance は生きているものを返し、なければシーンを切り替えても残るオブジェクトに作る。
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                instance = go.AddComponent<T>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }
}
