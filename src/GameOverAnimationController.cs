/*
 * Receives the game-over animation events. Start and end toggle GameManager.isAnimation,
 * SetSoundStupid plays a sound, and ChangeSceneGameOver resets state before loading
 * MovieAdBeforeScene.
 */
using UnityEngine;

public class GameOverAnimationController : MonoBehaviour
{
    GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// アニメーションが始まった時にコールされます。
    /// </summary>
    void StartAnimation()
    {
        gameManager.isAnimation = true;
    }

    /// <summary>
    /// アニメーションが終わった時にコールされます。
    /// </summary>
    void EndAnimation()
    {
        gameManager.isAnimation = false;
    }

    /// <summary>
    /// Clears isAnimation and the "OnClickSwitch" and "GetItemSkull" flags before leaving the
    /// scene.
    /// </summary>
    void ChangeSceneGameOver()
    {
        gameManager.isAnimation = false;
        UserData.SetFlag("OnClickSwitch", false);
        UserData.SetFlag("GetItemSkull", false);
        LayoutController.ChangeScene("MovieAdBeforeScene");
    }

    void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }

    /// <summary>
    /// テキストが現れる時にコールされます。
    /// </summary>
    void ShowText()
    {

    }

    /// <summary>
    /// テキストが消えるときにコールされます。
    /// </summary>
    void HideText()
    {

    }
}
