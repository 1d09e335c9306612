/*
 * Runs the picture-dice close-up. Placing item 9 (the dice from the sugar pot) in the hole shows a
 * fourth die and an OK button. After that, each die face can be cycled, and OK checks the faces; a
 * correct set reveals the book (item 10). Quest progress is held in UserData flags and redrawn by
 * ChangeImagesByFlag, but the face values live only in answer, so every open calls Reset and shows
 * all faces as 1 again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetailPictureDiceController : LayoutController {

	private GameManager gameManager;
	/// <summary>
	/// Current face of dice 1-4, with slot 0 unused. correctAnswer wants dice 1-4 on faces 4, 1, 3
	/// and 2.
	/// </summary>
	private int[] answer = new int[]{0,1,1,1,1};
	private int[] correctAnswer = new int[]{0,4,1,3,2};
	//0:null, 1:1 , 2:2, 3:3, 4:4, 5:5, 6:6

	public override IEnumerator OnActiveLayout(){

		UserData.isDetail = true;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow(string.Empty);

		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"],()=>{
			gameManager.HideDetail();
			Sound.PlaySE("pyoko", 1f);
		});

		ClickEvent.SetOnClickEvent(roomGO["DiceHole"],()=>{
			UseItemDice();
		});
			
		ClickEvent.SetOnClickEvent(roomGO["Book"],()=>{
			GetItemBook();
		});

		for(int i=1;i<=4;i++){
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Dice"+i],()=>{
				OnClickPanel(i_Copy);
			},true);
		}

		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"],()=>{
			if(!UserData.GetFlag("R3DiceQuestClear")){
				AnswerCheck();
			}else{
				// Once the quest is cleared, OK only refreshes the images.
				ChangeImagesByFlag();
			}
		});
			
		Reset();
		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){
		if(UserData.GetFlag("UseItemDice")){
			roomGO["DiceHole"].SetActive(false);
			roomGO["Dice4"].SetActive(true);
			roomGO["ButtonOK"].SetActive(true);
		}

		if(UserData.GetFlag("R3DiceQuestClear")){
			roomGO["PictureClose"].SetActive(false);
			roomGO["DiceObject"].SetActive(false);
			roomGO["ButtonOK"].SetActive(false);
			roomGO["Book"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemBook")){
			roomGO["Book"].SetActive(false);
		}
	}

	private void UseItemDice(){
		if(!(UserData.selectedItem==9)){ return; }
		gameManager.UseItem(true);
		UserData.SetFlag("UseItemDice", true);
		Sound.PlaySE("mono_in", 1f);
		ChangeImagesByFlag();
	}

	private void GetItemBook(){
		if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
		gameManager.GetItem(10,true);
		UserData.SetFlag("GetItemBook",true);
		gameManager.ShowTapText("GetItemBook");
		ChangeImagesByFlag();
	}

	private void Reset(){
		answer = new int[]{0,1,1,1,1};
		for(int i=1;i<=answer.Length-1;i++){
			// Sprite names are built from the face number, so faces 1-6 need sprites
			// DetailPictureDice_Dice1 to DetailPictureDice_Dice6 in atlasSprite2.
			roomGO["Dice"+i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetailPictureDice_Dice"+answer[i]);
		}
		isEpual = true;
	}

	private void OnClickPanel(int buttonNumber){
		if(!(UserData.GetFlag("UseItemDice"))){ return; }
		if(UserData.GetFlag("R3DiceQuestClear")){ return; }

		Sound.PlaySE("pyoko", 1f);
		//answer 0:null, 1:1 , 2:2, 3:3, 4:4, 5:5, 6:6
		if(answer[buttonNumber]<6){
			// Faces wrap from 6 back to 1. For example, five clicks on a fresh die show 2,3,4,5,6,
			// and a sixth click shows 1.
			answer[buttonNumber]++;
		}else{
			answer[buttonNumber]=1;
		}

		roomGO["Dice"+buttonNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetailPictureDice_Dice"+answer[buttonNumber]);
	}

	private bool isEpual=true;
	private void AnswerCheck(){
		if(UserData.GetFlag("R3DiceQuestClear")){ return; }
		for(int i=0;i<=answer.Length-1;i++){
			if(!correctAnswer[i].Equals(answer[i])){
				isEpual = false;
				break;
			}
		}
		if(!isEpual){
			gameManager.ShowTapText("QuestFailure");
			// A wrong answer returns every die to face 1 and restores isEpual for the next check.
			Reset();
		}else{
			UserData.SetFlag("R3DiceQuestClear",true);
			gameManager.ShowTapText("QuestClear");
		}
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
