/*
 * Drives the clear screen. On activation it records a clear analytics event and removes the banner
 * ad. Its button handlers play the same sound effect, then change scene or open the store,
 * other-app or banner link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using com.norriria.gameworks;

/// <summary>
/// クリア画面のコントローラー
/// </summary>
public class ClearManager : LayoutController
{
    public override IEnumerator OnActiveLayout()
    {
        // クリアしたことを解析　　Analyticsへ送信
        Analytics.CustomEvent("Clear");

        //バナー削除
        SingletonMono<GameAdManager>.Instance.RemoveBanner();

        yield return null;
    }

    // トップ画面へ遷移する
    public void OnClickButtonTop()
    {
        Sound.PlaySE("pyoko", 1f);
        ChangeScene("TitleScene");
    }

    // レビューページに遷移
    public void OnClickButtonReview()
    {
        Sound.PlaySE("pyoko", 1f);

        Analytics.CustomEvent("OnClickButtonReview");

        Application.OpenURL(URL.GetStoreURL());
    }

    // 他アプリ遷移
    public void OnClickOtherApp()
    {
        Sound.PlaySE("pyoko", 1f);

        Application.OpenURL(URL.OtherAppURL());
    }

    // ネコ救済ゲームへ遷移
    public void OnClickBanner()
    {
        // Only the review and banner clicks are logged to Analytics; the top and other-app buttons
        // are not.
        Analytics.CustomEvent("OnClickBanner");

        Application.OpenURL(URL.HelpTheCat1URL());
    }
}
