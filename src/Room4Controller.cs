/*
 * Controls the fourth room. Lighting the lamp with item 6 fades in the characters, the hat boy
 * answers with texts about a card, and giving the rabbit item 12 (the milk from the picture box)
 * changes its cup and swaps the table objects. Sprite renderers are cached on open so the DOTween
 * fades and colour resets can reach them. ChangeImagesByFlag redraws everything from UserData
 * flags, including the table sprites once the table quest is cleared, and Update lets other code
 * request that redraw through the StartUpdateR4 flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Room4Controller : LayoutController {

	private GameManager gameManager;
	/// <summary>
	/// These are cached in OnActiveLayout and used by ChangeImagesByFlag, so the redraw must not
	/// run before the layout has been opened.
	/// </summary>
	private SpriteRenderer cakeSR,roseSR,teaCupSR, hatBoySR,cardSR,rabbitSR,rabbitCupSR,lampSR;


	public override IEnumerator OnActiveLayout(){

		UserData.isDetail = false;

		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		cakeSR = roomGO["Cake"].GetComponent<SpriteRenderer>();
		roseSR = roomGO["Rose"].GetComponent<SpriteRenderer>();
		teaCupSR = roomGO["TeaCup"].GetComponent<SpriteRenderer>();
		hatBoySR = roomGO["HatBoy"].GetComponent<SpriteRenderer>();
		cardSR = roomGO["Card"].GetComponent<SpriteRenderer>();
		rabbitSR = roomGO["Rabbit"].GetComponent<SpriteRenderer>();
		rabbitCupSR = roomGO["RabbitCup1"].GetComponent<SpriteRenderer>();
		lampSR = roomGO["Lamp2"].GetComponent<SpriteRenderer>();

		gameManager.SetArrow("L");

		ClickEvent.SetOnClickEvent(roomGO["Table"],()=>{
			if(gameManager.isAnimation){ return; }
			gameManager.ShowDetail("Table");
		});

		ClickEvent.SetOnClickEvent(roomGO["Lamp1"],()=>{
			if(gameManager.isAnimation){ return; }
			UseItemFire();
		});

		ClickEvent.SetOnClickEvent(roomGO["HatBoy"],()=>{
			if(gameManager.isAnimation){ return; }
			GetItemCard2();
		});

		ClickEvent.SetOnClickEvent(roomGO["Rabbit"],()=>{
			if(gameManager.isAnimation){ return; }
			UseItemMilk();
		});
			
		ChangeImagesByFlag();

		yield return null;
	}

	void Update(){
		if(UserData.GetFlag("StartUpdateR4")){
			ChangeImagesByFlag();
			UserData.SetFlag("StartUpdateR4",false);
		}
	}

	private void ChangeImagesByFlag(){
		if(UserData.GetFlag("R4TableQuestClear")){
			cakeSR.sprite = GameManager.atlasSprite3.GetSprite("Room4_Cake1");
			// These sprite names carry the table quest's solved values 1, 4 and 3, matching the
			// close-up's panels.
			roseSR.sprite = GameManager.atlasSprite3.GetSprite("Room4_Rose4");
			teaCupSR.sprite = GameManager.atlasSprite3.GetSprite("Room4_TeaCup3");
		}

		if(UserData.GetFlag("UseItemFire")){
			roomGO["Lamp1"].SetActive(false);
			roomGO["Lamp2"].SetActive(true);
			roomGO["CharacterObject"].SetActive(true);
			// Full colour is forced here so the final state does not depend on the fades having
			// finished.
			hatBoySR.color = new Color(1f,1f,1f,1f);
			cardSR.color = new Color(1f,1f,1f,1f);
			rabbitSR.color = new Color(1f,1f,1f,1f);
			rabbitCupSR.color = new Color(1f,1f,1f,1f);
			lampSR.color = new Color(1f,1f,1f,1f);
		}

		if(UserData.GetFlag("GetItemCard2")){
			roomGO["Card"].SetActive(false);
		}

		if(UserData.GetFlag("UseItemMilk")){
			roomGO["RabbitCup1"].SetActive(false);
			roomGO["RabbitCup2"].SetActive(true);
			roomGO["Smoke1"].SetActive(true);
			roomGO["Smoke2"].SetActive(true);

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

		// Every redraw releases isAnimation. This ends the lamp-fade lock and also clears the lock
		// the table close-up sets when its quest is solved.
		gameManager.isAnimation = false;

	}
		
	private void UseItemFire(){
		if(UserData.selectedItem!=6){ gameManager.ShowTapText("UseItemFireBefore"); return; }
		gameManager.UseItem(true);
		UserData.SetFlag("UseItemFire", true);
		gameManager.isAnimation = true;
		Sound.PlaySE("special", 1f);
		roomGO["CharacterObject"].SetActive(true);
		hatBoySR.DOFade(1f,1.5f);
		cardSR.DOFade(1f,1.5f);
		rabbitSR.DOFade(1f,1.5f);
		rabbitCupSR.DOFade(1f,1.5f);

		roomGO["Lamp2"].SetActive(true);
		lampSR.DOFade(1f,1.5f);

		// The redraw is scheduled 0.2 s after the 1.5 s fades end; it then sets full colour and
		// frees clicks.
		Invoke("ChangeImagesByFlag", 1.7f);
	}
		
	private void GetItemCard2(){
		if(UserData.GetFlag("GetItemCard2")){
			gameManager.ShowTapText("GetItemCard2After");
		}else{
			// No card is granted here; only a message is shown.
			if(UserData.GetFlag("ItemMax")){ gameManager.IsItemMax(); return; }
			gameManager.ShowTapText("GetItemCard2");
		}
	}

	private void UseItemMilk(){
		// Without the milk selected, the rabbit only shows a text, and which text depends on
		// whether UseItemMilk is set.
		if(UserData.selectedItem!=12){
			if(!UserData.GetFlag("UseItemMilk")){
				gameManager.ShowTapText("UseItemMilkBefore");
			}else{
				gameManager.ShowTapText("UseItemMilkAfter");
			}
			return;
		}
		gameManager.UseItem(true);
		UserData.SetFlag("UseItemMilk", true);
		gameManager.ShowTapText("UseItemMilk");
		ChangeImagesByFlag();
	}

	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
}
