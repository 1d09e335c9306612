/*
 * Receives animation events for the mouse animation. Start finds DetailTableController on the
 * first child of this object's root. ShowHand sets the "ShowHand" flag and refreshes the table's
 * images, and EndAnimation stops the Animator and clears isAnimation.
 */
using UnityEngine;

/// <summary>
/// ポリからもらうアイテムのマウスのアニメーションを制御するコントローラーです。
/// </summary>
public class MouseAnimationController : MonoBehaviour
{
    GameManager gameManager;
    DetailTableController detailTableController;
    GameObject root;
    GameObject parent;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        root = this.transform.root.gameObject;
        // Takes child 0 of the root, which must carry DetailTableController, or ShowHand fails on
        // a null reference.
        parent = root.transform.GetChild(0).gameObject;
        detailTableController = parent.GetComponent<DetailTableController>();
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
        // Disabling the Animator stops any further playback of this animation.
        GetComponent<Animator>().enabled = false;
    }

    void ShowHand()
    {
        UserData.SetFlag("ShowHand", true);
        // The flag is set before the refresh so ChangeImagesByFlag can read it.
        detailTableController.ChangeImagesByFlag();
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
        // Hides the tap text through GameManager.
        gameManager.HideTapText();
    }
}
