/*
 * Shows the sugar-pot close-up, which uses the second detail layer (isDetail2 and HideDetail2) and
 * lets the player pick up the dice once. Taking it grants item 9, which the picture-dice view
 * requires, and sets GetItemDice so the dice stays hidden on later visits. A full inventory leaves
 * the dice in place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetailSugerPotController : LayoutController {

	private GameManager gameManager;

	public override IEnumerator OnActiveLayout(){

		UserData.isDetail2 = true;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow(string.Empty);

		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"],()=>{
			gameManager.HideDetail2();
			Sound.PlaySE("pyoko", 1f);
		});

		ClickEvent.SetOnClickEvent(roomGO["Dice"],()=>{
			GetItemDice();
		});
			
		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){
		if(UserData.GetFlag("GetItemDice")){
			roomGO["Dice"].SetActive(false);
		}
	}

	private void GetItemDice(){
		if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
		gameManager.GetItem(9,true);
		UserData.SetFlag("GetItemDice",true);
		gameManager.ShowTapText("GetItemDice");
		ChangeImagesByFlag();
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
