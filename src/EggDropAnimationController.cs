/*
 * Receives keyframe animation events for the egg drop, on a child of an object that carries
 * DetailRightR2Controller. The end event turns off the Animator, sets the "EggDropEnd" flag,
 * clears the arrow, and has the parent controller refresh its images from flags.
 */
using UnityEngine;

/// <summary>
/// 卵の位置を移動するのに不要になりましたが、
/// そのまま使います。キーフレームにて制御しています。
/// </summary>
public class EggDropAnimationController : MonoBehaviour
{
    GameManager gameManager;
    DetailRightR2Controller detailRightR2Controller;
    GameObject parent;

    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Expects the parent object to carry DetailRightR2Controller; if it does not, EndAnimation
        // fails on a null reference.
        parent = this.transform.parent.gameObject;
        detailRightR2Controller = parent.GetComponent<DetailRightR2Controller>();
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
        GetComponent<Animator>().enabled = false;
        // The flag is set before ChangeImagesByFlag so that the refresh can see it.
        UserData.SetFlag("EggDropEnd", true);
        gameManager.SetArrow(string.Empty);
        detailRightR2Controller.ChangeImagesByFlag();
    }

    /// <summary>
    /// Animation event that plays the "Fall" sound effect.
    /// </summary>
    void SetSE_Fall()
    {
        Sound.PlaySE("Fall");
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
        gameManager.HideTapText();
    }
}
