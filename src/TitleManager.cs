/*
 * Drives the title screen. Each activation clears the hint and game-over animation flags, counts a
 * play, restarts the title music and syncs the sound icons. The start buttons route by the stored
 * GameStart flag, and the other buttons open store or policy pages, or popups under the popup
 * object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using com.norriria.gameworks;

public class TitleManager : LayoutController {

	public GameObject soundON, soundOFF;
	public GameObject popup;

	public override IEnumerator OnActiveLayout()
    {
		UserData.SetFlag("IsHint", false);
		UserData.SetFlag("StartGameOverAnimation", false);

		Sound.StopAllSound();
		Sound.PlayBGM("Title");
		// Runs on every activation of this layout, so returning to the title adds to the play
		// count too.
		UserData.SetPlayCount();
		SoundSwitchImageChange();
		GameAdManager.Instance.RemoveBanner();

		yield return null;
	}   

	void Update () {
		
	}
		
	// 最初から
	public void OnClickStart(){
		Sound.PlaySE("pyoko");

		// A first run goes straight to the story comic; with a game already started, Start asks
		// through the continue popup.
		if(!UserData.GetFlag("GameStart")){
			ChangeScene("MangaScene");
		}else{
			OpenPopupContinue ();
		}
	}

	// 続きから
	public void OnClickContinue(){
		Sound.PlaySE("pyoko");
		if(!UserData.GetFlag("GameStart")){
			ChangeScene("MangaScene");
		}else{
			ChangeScene("GameScene");
		}
	}

	// 他アプリ
	public void OnClickOtherApp()
	{
		Sound.PlaySE("pyoko");

        Analytics.CustomEvent ("OnClickOtherApp");
        Application.OpenURL(URL.OtherAppURL());
    }
		
	// バナー広告押した
	public void OnClickBanner()
	{
		Sound.PlaySE("pyoko");

		Application.OpenURL(URL.HelpTheCat1URL());
	}

	// プライバシーポリシー
	public void OnClickPrivacyPolicy()
	{
		Sound.PlaySE("pyoko");

		Application.OpenURL(URL.PrivacyPolicyURL());
	}

	// サウンド切り替え
	public void SoundSwitchChange(){
		// Toggles Sound's enable state, then redraws the icons from the new state.
		if(!Sound.isEnable){
			Sound.SetSoundEnable ();
		}else{
			Sound.SetSoundDisable ();
		}
		SoundSwitchImageChange ();
	}

	private void SoundSwitchImageChange(){
		Debug.Log ("Sound.isEnable\n" + Sound.isEnable);
		if (!Sound.isEnable) {
			soundON.gameObject.SetActive(false);
			soundOFF.gameObject.SetActive(true);
		} else {
			soundON.gameObject.SetActive(true);
			soundOFF.gameObject.SetActive(false);
		}
	}

	public void OpenPopupContinue(){
		// ポップアップ表示
		GameObject popup_Continue = Instantiate (Resources.Load ("Prefabs/Popup/Popup_Continue")) as GameObject;
		popup_Continue.transform.SetParent (popup.transform, false);
	}

	public void OpenPopupReview(){
		// Does nothing once the stored no-review flag is set.
		if (UserData.IsGetNoReviewPopup ()) {
			return;
		}
		GameObject popup_Review = Instantiate (Resources.Load ("Prefabs/Popup/Popup_Review")) as GameObject;
		popup_Review.transform.SetParent (popup.transform, false);
	}

}
