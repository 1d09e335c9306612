/*
 * Runs the table close-up. It has three panels whose pictures cycle while item 4 is selected, a
 * sugar-pot lid that toggles open and shut, and pickups and text reactions tied to flags.
 * OnClickPanel checks the panels after every change. On a match, the quest flag is set, item 4 is
 * removed, and the mouse animation starts while isAnimation blocks most clicks. Update polls the
 * StartUpdateTable flag so other code can ask this view to redraw, and Reset rebuilds the panel
 * values from the quest flag on each open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetailTableController : LayoutController {

	private GameManager gameManager;
	private Animator animator;
	/// <summary>
	/// True while the sugar-pot lid is raised; the pot only opens its own close-up in that state.
	/// </summary>
	private bool lidMove;
	/// <summary>
	/// Current picture index of panels 1-3, with slot 0 unused. Each panel cycles 1-4, and
	/// correctAnswer needs 1, 4 and 3.
	/// </summary>
	private int[] answer = new int[]{0,1,1,1};
	private int[] correctAnswer = new int[]{0,1,4,3};
	//0:null, 1:(null), 2:(5) , 3:(パイ), 4:(バラ)

	public override IEnumerator OnActiveLayout(){
		UserData.isDetail = true;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		animator = roomGO["MouseAnimation"].GetComponent<Animator>();
		gameManager.SetArrow(string.Empty);

		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"],()=>{
			if(gameManager.isAnimation){ return; }
			gameManager.HideDetail();
			Sound.PlaySE("pyoko", 1f);
		});

		ClickEvent.SetOnClickEvent(roomGO["SugerPot"],()=>{
			if(gameManager.isAnimation){ return; }
			if(!lidMove){ return; }
			gameManager.ShowDetailPop("SugerPot");
		});

		ClickEvent.SetOnClickEvent(roomGO["SugerPotLid"],()=>{
			if(gameManager.isAnimation){ return; }
			OnClickSugerPodLid();
		});

		ClickEvent.SetOnClickEvent(roomGO["MouseBody"],()=>{
			if(gameManager.isAnimation){ return; }
			GetItemMatch();
		});

		ClickEvent.SetOnClickEvent(roomGO["Crystal2"],()=>{
			OnClickCrystal();
		});

		ClickEvent.SetOnClickEvent(roomGO["Crystal1"],()=>{
			gameManager.ShowTapText("OnClickCrystalAfter");
		});

		ClickEvent.SetOnClickEvent(roomGO["Jug"],()=>{
			GetItemJug();
		});

		for(int i=1;i<=3;i++){
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_"+i],()=>{
				OnClickPanel(i_Copy);
			},true);
		}
			
		// Once the quest is cleared, ShowHand is set and the animator is switched off. On
		// reopening, ChangeImagesByFlag then places the mouse directly at its end pose instead of
		// replaying the animation.
		if(UserData.GetFlag("R4TableQuestClear")){ UserData.SetFlag("ShowHand", true); }
		if(UserData.GetFlag("ShowHand")){ roomGO["MouseAnimation"].GetComponent<Animator>().enabled = false; }

		Reset();
		ChangeImagesByFlag();
		yield return null;
	}

	void Update(){
		if(UserData.GetFlag("StartUpdateTable")){
			ChangeImagesByFlag();
			// Clearing the flag right after the redraw means each request causes one redraw rather
			// than one per frame.
			UserData.SetFlag("StartUpdateTable",false);
		}
	}

	public void ChangeImagesByFlag(){
		if(UserData.GetFlag("R4TableQuestClear")){
			roomGO["MouseObject"].SetActive(true);
		}

		if(UserData.GetFlag("ShowHand")){
			// Fixed end-of-animation layout: the mouse and the teapot lid go to set local
			// positions with z kept, and the lid is tilted to -20 degrees.
			roomGO["MouseObject"].transform.localPosition = new Vector3(-250f, 84f, roomGO["MouseObject"].transform.localPosition.z);
			roomGO["MouseObject"].transform.localScale = new Vector3(1f, 1f, roomGO["MouseObject"].transform.localScale.z);
			roomGO["TeaPodLid"].transform.localPosition = new Vector3(-212f, 164f, roomGO["TeaPodLid"].transform.localPosition.z);
			roomGO["TeaPodLid"].transform.eulerAngles = new Vector3(0f, 0f, -20f);
			roomGO["MouseHand"].SetActive(true);
			roomGO["Match"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemMatch")){
			roomGO["Match"].SetActive(false);
		}

		if(UserData.GetFlag("UseItemMilk")){
			roomGO["TableBeforeObject"].SetActive(false);
			roomGO["TableAfterObject"].SetActive(true);
		}

		if(UserData.GetFlag("OnClickCrystal")){
			roomGO["Crystal2"].SetActive(false);
			roomGO["Crystal1"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemJug")){
			roomGO["Jug"].SetActive(false);
		}
	}


	private void OnClickSugerPodLid(){
		if(!lidMove){
			lidMove = true;
			// Raising adds 100 to the lid's local y. Lowering sets x and y to 0, so the lid's
			// resting spot must be its local origin.
			roomGO["SugerPotLid"].transform.localPosition = new Vector3(roomGO["SugerPotLid"].transform.localPosition.x
				, roomGO["SugerPotLid"].transform.localPosition.y+100, roomGO["SugerPotLid"].transform.localPosition.z);
		}else{
			lidMove = false;
			roomGO["SugerPotLid"].transform.localPosition = new Vector3(0, 0, roomGO["SugerPotLid"].transform.localPosition.z);
		}
	}

	private void MouseAnimationStart(){
		ChangeImagesByFlag();
		animator.SetTrigger("Show");

	}

	private void GetItemMatch(){
		// No match is granted here; only a message is shown, and a full inventory shows the
		// item-max notice instead.
		if(UserData.GetFlag("GetItemMatch")){
			gameManager.ShowTapText("GetItemMatchAfter");
		}else{
			if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
			gameManager.ShowTapText("GetItemMatch");
		}
	}

	private void OnClickCrystal(){
		gameManager.ShowTapText("OnClickCrystal");
	}

	private void GetItemJug(){
		if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
		gameManager.GetItem(13,true);
		UserData.SetFlag("GetItemJug",true);
		gameManager.ShowTapText("GetItemJug");
		ChangeImagesByFlag();
	}

	private void Reset(){
		// A cleared quest restores the solved values 1, 4 and 3 so the panels show the answer;
		// otherwise every panel starts at 1.
		if(!UserData.GetFlag("R4TableQuestClear")){
			answer = new int[]{0,1,1,1};
		}else{
			answer = new int[]{0,1,4,3};
		}

		//answerの数字画像をスプライトのATLから探してチェンジ
		//0:null, 1:(null), 2:(5), 3:(パイ), 4:(バラ)
		roomGO["Panel_1"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_Cake"+answer[1]);
		roomGO["Panel_2"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_Rose"+answer[2]);
		roomGO["Panel_3"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_TeaCup"+answer[3]);
		isEpual = true;
	}

	private void OnClickPanel(int panelNumber){

		if(UserData.GetFlag("R4TableQuestClear")){ return; }
		if(!(UserData.selectedItem==4)){ return; }
		Sound.PlaySE("pyoko", 1f);
		//answer 0:null, 1:(null), 2:(5), 3:(パイ), 4:(バラ)

		if(answer[panelNumber]<4){
			// Values wrap from 4 to 1. For example, panel 2 needs three clicks to go from 1 to 4.
			answer[panelNumber]++;
		}else{
			answer[panelNumber]=1;
		}
			
		if(panelNumber==1){
			roomGO["Panel_1"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_Cake"+answer[1]);
		}else if(panelNumber==2){
			roomGO["Panel_2"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_Rose"+answer[2]);
		}else if(panelNumber==3){
			roomGO["Panel_3"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailTable_TeaCup"+answer[3]);
		}

		AnswerCheck();
	}

	//正解したらクイズ正解に変更
	private bool isEpual=true;
	private void AnswerCheck(){
		if(UserData.GetFlag("R4TableQuestClear")){ return; }
		for(int i=0;i<=answer.Length-1;i++){
			if(!correctAnswer[i].Equals(answer[i])){
				isEpual = false;
				break;
			}
		}
		// A mismatch shows no text and keeps the panel values, because the check runs after every
		// click.
		if(!isEpual){
			isEpual = true;
		}else{
			UserData.SetFlag("R4TableQuestClear",true);
			gameManager.LostItem(4);
			gameManager.ShowTapText("QuestClear");
			// isAnimation is not cleared anywhere in this file; the room view's ChangeImagesByFlag
			// sets it back to false.
			gameManager.isAnimation = true;
			MouseAnimationStart();
		}
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
