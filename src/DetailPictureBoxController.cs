/*
 * Drives the picture-box close-up as a chain of UserData flags. Using item 11 on the screw sets
 * UseItemDriver, clicking the lid then sets OnClickBoxLid and reveals the milk, and picking up the
 * milk grants item 12 and sets GetItemMilk. Each step sets its flag and then calls
 * ChangeImagesByFlag, which also runs when the view opens, so reopening rebuilds the same state
 * from the flags alone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetailPictureBoxController : LayoutController {

	private GameManager gameManager;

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
			
		ClickEvent.SetOnClickEvent(roomGO["LidScrew"],()=>{
			UseItemDriver();
		});

		ClickEvent.SetOnClickEvent(roomGO["Lid"],()=>{
			OnClickBoxLid();
		});

		ClickEvent.SetOnClickEvent(roomGO["Milk"],()=>{
			GetItemMilk();
		});
			
		ChangeImagesByFlag();

		yield return null;
	}

	private void ChangeImagesByFlag(){

		if(UserData.GetFlag("UseItemDriver")){
			roomGO["LidScrew"].SetActive(false);
		}

		if(UserData.GetFlag("OnClickBoxLid")){
			roomGO["Lid"].SetActive(false);
			roomGO["Milk"].SetActive(true);
		}

		if(UserData.GetFlag("GetItemMilk")){
			roomGO["Milk"].SetActive(false);
		}
	}

	private void UseItemDriver(){
		if(!(UserData.selectedItem==11)){ return; }
		gameManager.UseItem(true);
		UserData.SetFlag("UseItemDriver", true);
		Sound.PlaySE("driver", 1f);
		ChangeImagesByFlag();

	}

	private void OnClickBoxLid(){
		// The lid ignores clicks until the screw step is done, which keeps the three steps in
		// order.
		if(!(UserData.GetFlag("UseItemDriver"))){ return; }
		UserData.SetFlag("OnClickBoxLid",true);
		ChangeImagesByFlag();
	}

	private void GetItemMilk(){
		// With a full inventory the milk stays where it is and no flag is set, so it can still be
		// taken later.
		if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
		gameManager.GetItem(12,true);
		UserData.SetFlag("GetItemMilk",true);
		gameManager.ShowTapText("GetItemMilk");
		ChangeImagesByFlag();
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
