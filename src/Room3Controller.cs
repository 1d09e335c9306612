/*
 * Controls the third room. Its three wall pictures open the box, card and dice close-ups, and its
 * flower shows a text. ChangeImagesByFlag maps the flags those close-ups set to one of four stage
 * objects per picture, so returning to the room shows each picture's latest progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room3Controller : LayoutController {

	private GameManager gameManager;

	public override IEnumerator OnActiveLayout(){

		UserData.isDetail = false;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow("LR");

		ClickEvent.SetOnClickEvent(roomGO["PictureBoxObject"],()=>{
			gameManager.ShowDetail("PictureBox");
		});

		ClickEvent.SetOnClickEvent(roomGO["PictureCardObject"],()=>{
			gameManager.ShowDetail("PictureCard");
		});

		ClickEvent.SetOnClickEvent(roomGO["PictureDiceObject"],()=>{
			gameManager.ShowDetail("PictureDice");
		});

		ClickEvent.SetOnClickEvent(roomGO["Flower"],()=>{
			gameManager.ShowTapText("OnClickFlower");
		});

		// Records the card flip whenever the card has been placed, so the flip state holds even if
		// the card view's one-second delayed CardFlipOver2 did not run.
		if(UserData.GetFlag("UseItemCard2")){
			UserData.SetFlag("CardFlipOver2",true);
		}

		ChangeImagesByFlag();
		yield return null;
	}

	public void ChangeImagesByFlag(){

		// Checks run from the earliest stage to the latest, so a later stage hides the earlier
		// one. For example, with UseItemCard2 and R3PictureCardQuestClear both set, PictureCard2
		// is shown, then hidden, and PictureCard3 stays visible.
		if(UserData.GetFlag("UseItemCard2")){
			roomGO["PictureCard1"].SetActive(false);
			roomGO["PictureCard2"].SetActive(true);
		}

		if(UserData.GetFlag("R3PictureCardQuestClear")){
			roomGO["PictureCard2"].SetActive(false);
			roomGO["PictureCard3"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemPaint")){
			roomGO["PictureCard3"].SetActive(false);
			roomGO["PictureCard4"].SetActive(true);
		}

		if(UserData.GetFlag("UseItemDice")){
			roomGO["PictureDice1"].SetActive(false);
			roomGO["PictureDice2"].SetActive(true);
		}

		if(UserData.GetFlag("R3DiceQuestClear")){
			roomGO["PictureDice2"].SetActive(false);
			roomGO["PictureDice3"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemBook")){
			roomGO["PictureDice3"].SetActive(false);
			roomGO["PictureDice4"].SetActive(true);
		}

		if(UserData.GetFlag("UseItemDriver")){
			roomGO["PictureBox1"].SetActive(false);
			roomGO["PictureBox2"].SetActive(true);
		}

		if(UserData.GetFlag("OnClickBoxLid")){
			roomGO["PictureBox2"].SetActive(false);
			roomGO["PictureBox3"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemMilk")){
			roomGO["PictureBox3"].SetActive(false);
			roomGO["PictureBox4"].SetActive(true);
		}

	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
