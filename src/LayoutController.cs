/*
 * Base class for screens: Start launches OnActiveLayout, which subclasses override as a coroutine
 * and which by default only waits a frame; ChangeScene loads a scene by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面の基底クラス。Start で OnActiveLayout をコルーチンとして走らせる。
/// </summary>
public class LayoutController : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(OnActiveLayout());
    }

    public virtual IEnumerator OnActiveLayout()
    {
        yield return null;
    }

    //シーン遷移
    public static void ChangeScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
