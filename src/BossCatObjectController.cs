/*
 * Receives the boss cat's animation events. StartAnimation marks GameManager as animating and sets
 * arrow "N". EndAnimation clears that, records the "BossCatMoveEnd" flag and sets arrow "L".
 * GameManager is found by object name in Start.
 */
using UnityEngine;

public class BossCatObjectController : MonoBehaviour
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
        gameManager.SetArrow("N");
    }

    /// <summary>
    /// アニメーションが終わった時にコールされます。
    /// </summary>
    void EndAnimation()
    {
        gameManager.isAnimation = false;
        UserData.SetFlag("BossCatMoveEnd", true);
        gameManager.SetArrow("L");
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
