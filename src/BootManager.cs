/*
 * Keeps its object alive across scene loads and waits frame by frame until Initializer reports
 * that initialization is done. It then loads the title scene and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 起動時の設定を行う
/// </summary>
public class BootManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // シーンを切り替えても残るゲームオブジェクトを指定する
        DontDestroyOnLoad(gameObject);

        StartCoroutine(WaitInitialize());
    }

    private IEnumerator WaitInitialize()
    {
        // 初期化が完了するまで待つ
        while (!Initializer.isInitialized)
        {
            // Yielding null resumes the loop on the next frame, so the flag is checked once per
            // frame without blocking.
            yield return null;
        }

        // タイトルシーンへ遷移
        SceneManager.LoadScene("TitleScene");

        // 自分のゲームオブジェクトは消す
        Destroy(gameObject);
    }
}
