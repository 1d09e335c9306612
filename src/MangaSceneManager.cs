/*
 * Runs the story comic screen. On activation it picks the opening strip, or the ending strip once
 * the GameClear flag is stored, and slides that strip left 1000 units per Next press. clickCount
 * is the shared position that Next, Return and SetButtonReturn all read. Pressing Next on the last
 * panel loads GameScene after the opening or ClearScene after the ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Analytics;
using com.norriria.gameworks;

public class MangaSceneManager : LayoutController
{
    public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    public string status;
    private Transform moveTF;
    private float moveDistance = -1000f;
    private int clickCount = 0;
    private int openingMax = 5;
    private int endingMax = 1;
    public GameObject popup;
    private float movePosition;

    public override IEnumerator OnActiveLayout()
    {
        // GO must be filled before the handlers below, since they look buttons up by name; a
        // missing name throws KeyNotFoundException.
        ObjectController.GetAllGameObject(GameObject.Find("CanvasManga"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        Sound.StopAllSound();
        Sound.PlayBGM("manga");

        //ボタンのイベント
        ClickEvent.SetOnClickEvent(GO["ButtonNext"], () => OnClickButtonNext());
        ClickEvent.SetOnClickEvent(GO["ButtonReturn"], () => OnClickButtonReturn());

        //ストーリーの判定
        if (UserData.GetFlag("GameClear"))
        {
            status = "Ending";
        }else
        {
            //ゲームクリアしない場合の動き
            status = "Opening";
        }

        if (status == "Opening")
        {
            GO["Opening"].SetActive(true);
            GO["Ending"].SetActive(false);
            moveTF = GO["Opening"].transform;
        }
        else if (status == "Ending")
        {
            GO["Opening"].SetActive(false);
            GO["Ending"].SetActive(true);
            moveTF = GO["Ending"].transform;
        }
        // Each activation restarts at the first panel.
        moveTF.localPosition = new Vector3(0, 0, 0);
        clickCount = 0;
        GameAdManager.Instance.RemoveBanner();

        yield return null;
    }

    public void OnClickButtonNext()
    {
        Sound.PlaySE("pyoko");

        // The opening allows five slides, so six panels: at clickCount 5 the next press changes
        // scene instead of moving. The ending has one slide before ClearScene.
        if (status == "Opening" && clickCount >= openingMax)
        {
            ChangeScene("GameScene");
            return;
        }else if (status == "Ending" && clickCount >= endingMax)
        {
            ChangeScene("ClearScene");
            return;
        }

        clickCount++;

        // Target x is -1000 per panel, e.g. clickCount 3 moves to -3000 over 0.5 seconds.
        movePosition = moveDistance * clickCount;
        moveTF.DOLocalMove(new Vector3(movePosition, 0, 0), 0.5f);

        SetButtonReturn();
    }

    public void OnClickButtonReturn()
    {
        Sound.PlaySE("pyoko");

        // At the first panel Return does nothing beyond the sound.
        if (clickCount == 0)
        {
            return;
        }
        clickCount--;

        movePosition = moveDistance * clickCount;
        moveTF.DOLocalMove(new Vector3(movePosition, 0, 0), 0.5f);

        SetButtonReturn();
    }

    /// <summary>
    /// Shows Return only when off the first panel, in either story.
    /// </summary>
    private void SetButtonReturn()
    {
        if (status == "Opening")
        {
            if (clickCount == 0)
            {
                GO["ButtonReturn"].SetActive(false);
            }else
            {
                GO["ButtonReturn"].SetActive(true);
            }

        }else if (status == "Ending")
        {
            if (clickCount == 0)
            {
                GO["ButtonReturn"].SetActive(false);
            }
            else
            {
                GO["ButtonReturn"].SetActive(true);
            }
        }
    }

    //あらすじ
    public void OpenPopupSynopsis()
    {
        GameObject popup_Synopsis = Instantiate(Resources.Load("Prefabs/Popup/Popup_Synopsis")) as GameObject;
        // Passing false keeps the prefab's local layout under the popup parent.
        popup_Synopsis.transform.SetParent(popup.transform, false);
    }
}
