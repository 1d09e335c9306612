/*
 * Popup offering a video ad in exchange for a hint. OnClickShow stops all sound effects and
 * background music, then asks the GameAdManager singleton to play a video. On success it sets
 * GameAdManager.watchVideo and destroys the popup. On failure it clears watchVideo and shows the
 * noad panel, whose close button hides that panel and destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.moogle.gameworks;
using UnityEngine.UI;
using TMPro;

public class ShowMovieController : LayoutController
{
    /// <summary>
    /// Used by the failure callback and by NoAdCloseClick but never set in this class, so it must
    /// be assigned from outside.
    /// </summary>
    public GameObject noad;


    private static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void View()
    {

    }

    public void Hide()
    {
        Destroy(this.gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(this.gameObject);
        popupGO = ObjectController.ObjectGO;

        var descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        if(Initializer.language != "Japanese")
        {
            descriptionText.text = "看广告以获取提示吗?";
        }
        else
        {
            descriptionText.text = "動画を視聴して\nヒントを見ますか？";
        }

        yield return null;
    }

    public void OnClickShow()
    {
        // Audio is stopped before the ad plays, and neither callback here restarts it.
        Sound.StopAllSE();
        Sound.StopBGM();
        SingletonMono<GameAdManager>.Instance.ShowVideo(() =>
        {
            Debug.Log("播放视频广告成功");
            GameAdManager.watchVideo = true;
            Hide();
        }, () =>
        {
            Debug.Log("播放视频广告失败");
            GameAdManager.watchVideo = false;
            noad.SetActive(true);
        });
    }
    public void NoAdCloseClick()
    {
        noad.SetActive(false);
        Hide();
    }
}
