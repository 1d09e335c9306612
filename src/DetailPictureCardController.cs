/*
 * Runs the picture-card close-up. Using item 7 on the card makes it flip after one second, and
 * then four buttons must be pressed in the right order to clear the quest and reveal the paint
 * (item 8). Progress lives in UserData flags, and ChangeImagesByFlag turns those flags into
 * visible objects, so each step sets a flag and then calls it. While the flip is pending,
 * gameManager.isAnimation blocks both closing the view and clicking the card again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetailPictureCardController : LayoutController {

	private GameManager gameManager;
	/// <summary>
	/// Number of button presses in the current attempt; the answer is checked on the fourth press.
	/// </summary>
	private int count;
	/// <summary>
	/// Indexed by button number 1-4. Slot 0 stays 0 so that it matches correctAnswer[0]. Each slot
	/// holds the press count at which that button was last pressed.
	/// </summary>
	private int[] answer = new int[5];
	/// <summary>
	/// Slot i holds the press position of button i: button 4 pressed first, then 2, 1, 3.
	/// </summary>
	private int[] correctAnswer = new int[]{0,3,2,4,1};

	public override IEnumerator OnActiveLayout(){

		UserData.isDetail = true;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow(string.Empty);

		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"],()=>{
			if(gameManager.isAnimation){ return; }
			gameManager.HideDetail();
			Sound.PlaySE("pyoko", 1f);
		});

		ClickEvent.SetOnClickEvent(roomGO["CardCollider"],()=>{
			if(gameManager.isAnimation){ return; }
			UseItemCard2();
		});
			
		ClickEvent.SetOnClickEvent(roomGO["Paint"],()=>{
			GetItemPaint();
		});

		for(int i=1;i<=4;i++){
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Button"+i],()=>{
				OnClickButton(i_Copy);
			},true);
		}
			
		ChangeImagesByFlag();

		yield return null;
	}


	private void ChangeImagesByFlag(){

		if(UserData.GetFlag("UseItemCard2")){
			roomGO["CardCollider"].SetActive(false);
			roomGO["Card3Back"].SetActive(true);
		}

		if(UserData.GetFlag("CardFlipOver2")){
			roomGO["CardBackObject"].SetActive(false);
			roomGO["CardFrontObject"].SetActive(true);
			roomGO["ButtonObject"].SetActive(true);
		}

		if(UserData.GetFlag("R3PictureCardQuestClear")){
			roomGO["CardFrontObject"].SetActive(false);
			roomGO["ButtonObject"].SetActive(false);
			roomGO["PictureClose"].SetActive(false);
			roomGO["Paint"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemPaint")){
			roomGO["Paint"].SetActive(false);
		}
	}

	private void UseItemCard2(){
		if(!(UserData.selectedItem==7)){ return; }
		gameManager.UseItem(true);
		UserData.SetFlag("UseItemCard2", true);
		Sound.PlaySE("mono_in", 1f);
		ChangeImagesByFlag();
		gameManager.isAnimation = true;
		// The flip runs by name after one second, and CardFlipOver2 then clears isAnimation.
		Invoke("CardFlipOver2", 1f);
	}

	private void CardFlipOver2(){
		UserData.SetFlag("CardFlipOver2",true);
		gameManager.isAnimation = false;
		ChangeImagesByFlag();
	}

	private void GetItemPaint(){
		if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
		gameManager.GetItem(8,true);
		UserData.SetFlag("GetItemPaint",true);
		gameManager.ShowTapText("GetItemPaint");
		ChangeImagesByFlag();
	}

	private void Reset(){
		count = 0;
		answer = new int[5];
		isEpual = true;
	}

	private void OnClickButton(int buttonNumber){
		if(UserData.GetFlag("R3PictureCardQuestClear")){ return; }

		Sound.PlaySE("pyoko", 1f);

		count++;
		// Pressing a button twice overwrites its slot. For example, presses 1,1,2,3 give answer
		// {0,2,3,4,0}, which cannot match because button 4 was never recorded.
		answer[buttonNumber] = count;

		if(count==4){
			AnswerCheck();
		}
	}

	private bool isEpual=true;
	private void AnswerCheck(){
		if(UserData.GetFlag("R3PictureCardQuestClear")){ return; }
		for(int i=0;i<=answer.Length-1;i++){
			if(!correctAnswer[i].Equals(answer[i])){
				isEpual = false;
				break;
			}
		}
		if(!isEpual){
			gameManager.ShowTapText("QuestFailure");
			// A miss clears count, answer and isEpual, so the next four presses start a fresh
			// attempt.
			Reset();
		}else{
			UserData.SetFlag("R3PictureCardQuestClear",true);
			gameManager.ShowTapText("QuestClear");
			// The clear text shows at once, and the images swap one second later.
			Invoke("ChangeImagesByFlag",1f);
		}
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
