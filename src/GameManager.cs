/*
 * Runs the main game screen. On activation it loads the sprite atlases, wires the six item-bag
 * buttons, restores or picks the current room, and shows ads. As the player moves, it swaps room
 * and detail prefabs under the room, detail and detail2 containers, doing each swap inside a
 * callback passed to BlackOutController.ToBlack that ends with FromBlack. The inventory lives in
 * UserData slots 1 to 6 plus an ItemCount counter, which GetItem, UseItem and LostItem keep in
 * step and SetItemBagImage redraws. Tap messages are chained through baseId and tapTextCount, and
 * some chain steps hand out items.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System;

public class GameManager : LayoutController
{
	public GameObject room;           //部屋
	public GameObject detail;         //詳細
	public GameObject detail2;        //詳細2
	public GameObject popup;          //ポップアップ
    public Button[] itemButton;       //アイテム
    public ItemSetting itemSetting;   //アイテムセッティング
    public TapTextSetting tapTextSetting;
    public TapTextSettingBase tapTextData;
    private TextMeshProUGUI normalTapTM;
    private TextMeshProUGUI iconTapTM;
    public bool isAnimation = false;  //演出中？
    public bool showPopup = false;    //ポップ表示中か

    /// <summary>
    /// Scene objects collected by ObjectController from CanvasUI, looked up by name such as Item_1,
    /// ItemSelect_1 or TextArea.
    /// </summary>
    public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    /// <summary>
    /// Static navigation lock shared by every button handler below: each accepted press sets it,
    /// and Update clears it once pastTime runs out.
    /// </summary>
    public static bool isPushReload = false;
    /// <summary>
    /// Seconds left before isPushReload clears; it is refilled to 0.7 each time the lock ends.
    /// </summary>
    private float pastTime = 0.7f;
    /// <summary>
    /// Number of bag slots, numbered 1 to 6 in UserData and in the Item_ and ItemSelect_ object
    /// names.
    /// </summary>
    private int maxItemCount = 6;
    /// <summary>
    /// Shared atlases, created anew each time the game screen activates; SetItemBagImage and the
    /// tap text read their icons from iconAtlasSprite.
    /// </summary>
    public static AtlasSprite atlasSprite0;
    public static AtlasSprite atlasSprite1;
    public static AtlasSprite atlasSprite2;
    public static AtlasSprite atlasSprite3;
    public static AtlasSprite atlasSprite4;
    public static AtlasSprite iconAtlasSprite;

    private int itemCount;
    /// <summary>
    /// Item number set just before OpenPopup runs, by GetItem and by tapping the already selected
    /// item in the bag.
    /// </summary>
    public int popItemNumber;
    /// <summary>
    /// While true, OpenPopup returns at once; GetItem resets it to false after each call.
    /// </summary>
    public bool notShowPopup;
    /// <summary>
    /// Id of the message that started the current chain; ChangeTapText joins it with tapTextCount
    /// to build the next id.
    /// </summary>
    private string baseId;
    /// <summary>
    /// Step reached in the current chain; ShowTapText sets it to 0, each continuing tap adds 1, and
    /// closing the chain resets it.
    /// </summary>
    private int tapTextCount;

    public override IEnumerator OnActiveLayout()
	{
		UserData.SetFlag ("GameStart", true);
        Sound.StopAllSound();
		Sound.PlayBGM ("game", 1);

        //オブジェクト探索
        ObjectController.GetAllGameObject(GameObject.Find("CanvasUI"));
        GO = ObjectController.ObjectGO;
		ObjectController.HideDictionary ();

        //アトラスセット
        atlasSprite0 = new AtlasSprite("Images/Common_Texture");
        atlasSprite1 = new AtlasSprite("Images/Room_Texture1");
        atlasSprite2 = new AtlasSprite("Images/Room_Texture2");
        atlasSprite3 = new AtlasSprite("Images/Room_Texture3");
        atlasSprite4 = new AtlasSprite("Images/Room_Texture4");
        iconAtlasSprite = new AtlasSprite("Images/Item_Texture");

        //テキスト
        normalTapTM = GO["NText"].GetComponent<TextMeshProUGUI>();
        iconTapTM = GO["IText"].GetComponent<TextMeshProUGUI>();

        //ボタンアサイン
        for (int i = 1;  i <= maxItemCount; i++)
        {
            // Slots are 1-based, so itemButton needs at least seven entries and index 0 is never
            // wired; each button passes its own slot number to OnClickItemBag.
            AddButtonEvent(itemButton[i], i);
        }

        //チュートリアル表示
        if (!UserData.GetFlag("TutorialFinish"))
        {
            // The tutorial popup opens on every activation until the TutorialFinish flag is set.
            OpenPopupTutorial();
        }

        //初期の部屋セット
        FirstRoom();

        //部屋にいく
        SetRoom();

        //アイテムをセット
        SetItemBagImage();

        //インステ広告
        if (UserData.GetInt("showHintCount") >= GameAdManager.InstCounter)
        {
            //インステ表示
            GameAdManager.Instance.ShowInterstitial();
            // showHintCount is raised by the hint screen each time it opens, so the interstitial
            // appears once that many hint visits have built up, and the count then starts again
            // from zero.
            UserData.SetInt("showHintCount", 0);
        }

        //ｽﾊﾞﾅｰ広告
        GameAdManager.Instance.ShowBanner();

        yield return null;
    }

    /// <summary>
    /// Runs two per-frame jobs: counting down the navigation lock and handling a pause signal.
    /// </summary>
    private void Update()
    {
        if (isPushReload)
        {
            // pastTime counts down only while isPushReload is set; once it drops below zero the
            // lock clears and the timer refills, so buttons stay blocked for about 0.7 seconds
            // after each press.
            pastTime -= Time.deltaTime;
            if (pastTime < 0)
            {
                pastTime = 0.7f;
                isPushReload = false;
            }
        }

        // The pause flag is read and cleared here, so each pause is handled once; the interstitial
        // shows only when PausedCount has reached GameAdManager.InstCounter, and that counter then
        // restarts.
        if (UserData.GetFlag("pause"))
        {
            //インステ広告
            if (UserData.GetInt("PausedCount") >= GameAdManager.InstCounter)
            {
                //インステ表示
                GameAdManager.Instance.ShowInterstitial();
                UserData.SetInt("PausedCount", 0);
            }

            UserData.SetFlag("pause", false);
        }
    }

    /// <summary>
    /// Must run before SetRoom, which reads nowRoomNumber. A stored stage of 0 becomes 1. Coming
    /// back from the hint or game-over scene clears that flag and keeps the current room. Otherwise
    /// stage 1 starts in room 1 and stage 2 in room 2, while any other stage leaves the room number
    /// as it was.
    /// </summary>
    private void FirstRoom()
    {
        if (UserData.GetInt("nowStageNumber") == 0)
        {
            UserData.SetInt("nowStageNumber", 1);
        }

        //ヒントシーンから戻る時
        if (UserData.GetFlag("IsHint"))
        {
            UserData.SetFlag("IsHint", false);
            return;
        }
        //ゲームオーバーから戻る時
        if (UserData.GetFlag("GameOverContinue"))
        {
            UserData.SetFlag("GameOverContinue", false);
            return;
        }
        //それ以外
        if (UserData.GetInt("nowStageNumber") == 1)
        {
            UserData.nowRoomNumber = 1;
        }
        else if (UserData.GetInt("nowStageNumber") == 2)
        {
            UserData.nowRoomNumber = 2;
        }
    }

    private void SetRoom()
	{
		// The prefab path repeats the room number as folder and name, e.g. room 3 loads
		// Prefabs/Room3/Room3; with worldPositionStays false the copy keeps its local layout under
		// room.
		GameObject guiObj = Instantiate (Resources.Load ("Prefabs/Room" + UserData.nowRoomNumber + "/Room" + UserData.nowRoomNumber)) as GameObject;
		guiObj.transform.SetParent (room.transform, false);
	}

	public void ChangeRoom(int _roomNumber)
	{
		BlackOutController.ToBlack (() => {
			// The child count is read once before the loop, and Destroy only takes effect at the
			// end of the frame, so GetChild(n) still reaches every old child while the new room is
			// added beside them.
			for (int i = room.transform.childCount, n = 0; n < i; n++) {
				Transform child = room.transform.GetChild (n);
				Destroy (child.gameObject);
			}
			UserData.nowRoomNumber = _roomNumber;
			SetRoom ();

			BlackOutController.FromBlack ();
		});
	}

	/// <summary>
	/// Replaces whatever is under detail with the current room's Detail_ prefab, e.g. name Desk in
	/// room 2 loads Prefabs/Room2/Detail_Desk. The room stays loaded underneath, and this method
	/// does not set UserData.isDetail.
	/// </summary>
	public void ShowDetail(string _detailName)
	{
		BlackOutController.ToBlack (() => {
			for (int i = detail.transform.childCount, n = 0; n < i; n++) {
				Transform child = detail.transform.GetChild (n);
				Destroy (child.gameObject);
			}

			GameObject guiObj = Instantiate (Resources.Load ("Prefabs/Room" + UserData.nowRoomNumber + "/Detail_" + _detailName)) as GameObject;
			guiObj.transform.SetParent (detail.transform, false);
            BlackOutController.FromBlack ();
		});
	}

    /// <summary>
    /// Adds a second detail under detail2 without clearing detail, so HideDetail2 can later rebuild
    /// the first detail from the name of its object.
    /// </summary>
    public void ShowDetailPop(string _detailName)
    {
        BlackOutController.ToBlack(() => {
            GameObject guiObj = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/Detail_" + _detailName)) as GameObject;
            guiObj.transform.SetParent(detail2.transform, false);
            BlackOutController.FromBlack();
        });
    }

    /// <summary>
    /// Leaves detail view by clearing detail, reloading the current room from its prefab so the
    /// room starts in its loaded state, and clearing isDetail. It then passes to HideTapText, which
    /// closes any message or moves a continuation chain on.
    /// </summary>
    public void HideDetail()
	{
		BlackOutController.ToBlack (() => {
			for (int i = detail.transform.childCount, n = 0; n < i; n++) {
				Transform child = detail.transform.GetChild (n);
				Destroy (child.gameObject);
			}
			for (int i = room.transform.childCount, n = 0; n < i; n++) {
				Transform child = room.transform.GetChild (n);
				Destroy (child.gameObject);
			}
			SetRoom ();
			UserData.isDetail = false;

            //テキスト
            HideTapText();

            BlackOutController.FromBlack ();
		});
	}

    public void HideDetail2()
    {
        BlackOutController.ToBlack(() => {
            for (int i = detail2.transform.childCount, n = 0; n < i; n++)
            {
                Transform child = detail2.transform.GetChild(n);
                Destroy(child.gameObject);
            }

            // Recovers the prefab name from the first detail child: Instantiate names a copy like
            // Detail_Desk(Clone), and cutting at the first '(' leaves Detail_Desk. The detail
            // container must hold at least one child here.
            string detailName = detail.transform.GetChild(0).name;
            string[] split = detailName.Split('(');
            detailName = split[0];
            for (int i = detail.transform.childCount, n = 0; n < i; n++)
            {
                Transform child = detail.transform.GetChild(n);
                Destroy(child.gameObject);
            }

            // The first detail is rebuilt from that prefab rather than kept, so it comes back in
            // its loaded state.
            GameObject guiObj = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/" + detailName)) as GameObject;
            guiObj.transform.SetParent(detail.transform, false);
            UserData.isDetail2 = false;

            //テキスト
            HideTapText();

            BlackOutController.FromBlack();
        });
    }

    /// <summary>
    /// Shows arrows by code: L left, R right, LR both sides, BL and BR one side plus down, A all
    /// three, B down only, N none. Outside detail view any other code, including the default empty
    /// string, leaves the arrows as they are. In detail view every code but N shows only the down
    /// button, and ArrowButton is switched on in all cases.
    /// </summary>
    public void SetArrow(string _arrow = "")
    {
        if (!UserData.isDetail)
        {
            switch (_arrow)
            {
                case "L":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;
                case "R":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(false);
                    break;
                case "LR":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(false);
                    break;
                case "BL":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;
                case "BR":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(true);
                    break;
                case "A":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(true);
                    break;
                case "B":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;
                case "N":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;
            }
        }
        else if (UserData.isDetail)
        {
            switch (_arrow)
            {
                case "N":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;
                default:
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;
            }
        }
        else if (UserData.isDetail2)
        {
            switch (_arrow)
            {
                case "N":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;
                default:
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;
            }
        }

        GO["ArrowButton"].SetActive(true);
    }

    /// <summary>
    /// Stores the item in the first empty slot from 1 to 6, raises ItemCount and redraws the bag.
    /// The popup opens only when _showPopup is true and notShowPopup is false. With all slots full,
    /// nothing is stored and no popup shows, but popItemNumber is still set.
    /// </summary>
    public void GetItem(int _itemNumber, bool _showPopup = true)
    {
        //アイテムゲット
        popItemNumber = _itemNumber;
        for (int i = 1; i <= maxItemCount; i++)
        {
            if (UserData.GetItemNumber(i) == 0)
            {
                UserData.SetItemNumber(i, _itemNumber);
                itemCount = UserData.GetInt("ItemCount");
                itemCount++;
                UserData.SetInt("ItemCount", itemCount);
                if (_showPopup)
                {
                    OpenPopup();
                }
                SetItemBagImage();
                break;
            }
        }
        // A notShowPopup set before this call blocks only this popup; clearing it here lets later
        // popups show again.
        notShowPopup = false;

        //アイテムMAXチェック
        if (UserData.GetInt("ItemCount") == maxItemCount)
        {
            // ItemMax is set once ItemCount equals six; UseItem and LostItem clear it.
            UserData.SetFlag("ItemMax", true);
        }
    }

    /// <summary>
    /// Only adds the full-bag popup under popup; it neither removes other popups nor sets
    /// showPopup.
    /// </summary>
    public void IsItemMax()
    {
        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_ItemMax")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
    }

    /// <summary>
    /// Deselects the selected item and redraws the bag. The slot holding it is emptied and
    /// ItemCount lowered only when lostItem is true; with false the item stays in the bag. Nothing
    /// happens at all when no item is selected, and otherwise ItemMax is cleared either way.
    /// </summary>
    public void UseItem(bool lostItem = false)
    {
        //アイテムを使用する
        if (UserData.selectedItem == 0) { return; }
        for (int i = 1; i <= maxItemCount; i++)
        {
            if (UserData.selectedItem == UserData.GetItemNumber(i) && lostItem)
            {
                UserData.SetItemNumber(i, 0);
                itemCount = UserData.GetInt("ItemCount");
                itemCount--;
                UserData.SetInt("ItemCount", itemCount);
                break;
            }
        }
        UserData.SetFlag("ItemMax", false);
        UserData.selectedItem = 0;
        SetItemBagImage();
    }

    /// <summary>
    /// Empties the first slot holding itemNumber whether or not it is selected. If no slot holds
    /// it, ItemCount is left alone, but the selection and ItemMax are still cleared.
    /// </summary>
    public void LostItem(int itemNumber)
    {
        //アイテムを失う
        for (int i = 1; i <= maxItemCount; i++)
        {
            if (itemNumber == UserData.GetItemNumber(i))
            {
                UserData.SetItemNumber(i, 0);
                itemCount = UserData.GetInt("ItemCount");
                itemCount--;
                UserData.SetInt("ItemCount", itemCount);
                break;
            }
        }
        UserData.SetFlag("ItemMax", false);
        UserData.selectedItem = 0;
        SetItemBagImage();
    }

    /// <summary>
    /// Redraws all six slots from UserData. An empty slot hides its icon and highlight, while a
    /// filled one loads sprite Item_&lt;number&gt; at native size, e.g. item 5 shows Item_5. The
    /// highlight shows on any slot whose item equals selectedItem.
    /// </summary>
    private void SetItemBagImage()
    {
        for (int i = 1; i <= maxItemCount; i++)
        {
            //Imageを取り出し、アイテム画像をそれぞれセットする
            if (UserData.GetItemNumber(i) == 0)
            {
                GO["Item_" + i].SetActive(false);
                GO["ItemSelect_" + i].SetActive(false);
            }
            else
            {
                GO["Item_" + i].GetComponent<Image>().sprite = iconAtlasSprite.GetSprite("Item_" + UserData.GetItemNumber(i)); 
                GO["Item_" + i].GetComponent<Image>().SetNativeSize();
                GO["Item_" + i].SetActive(true);

                if (UserData.GetItemNumber(i) == UserData.selectedItem)
                {
                    GO["ItemSelect_" + i].SetActive(true);
                }
                else
                {
                    GO["ItemSelect_" + i].SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// The lambda captures the parameter, so each button keeps its own slot number.
    /// </summary>
    private void AddButtonEvent(Button _button, int _buttonNumber)
    {
        _button.onClick.AddListener(() => {
            OnClickItemBag(_buttonNumber); 
        });
    }

    /// <summary>
    /// Ignored during animations. Tapping an empty slot clears the selection and returns without
    /// redrawing. Tapping the selected item again opens the get-item popup for it, and tapping any
    /// other item selects it; the bag is then redrawn to move the highlight.
    /// </summary>
    private void OnClickItemBag(int _buttonNumber)
    {
        if (isAnimation) { return; }

        if (UserData.GetItemNumber(_buttonNumber) == 0)
        {
            UserData.selectedItem = 0;
            return;
        }

        if (UserData.GetItemNumber(_buttonNumber) == UserData.selectedItem)
        {
            popItemNumber = UserData.selectedItem;
            OpenPopup();
        }
        else
        {
            UserData.selectedItem = UserData.GetItemNumber(_buttonNumber);
        }

        SetItemBagImage();
    }

    /// <summary>
    /// Clears existing popups first so only one shows, then sets showPopup, which blocks every
    /// navigation button until HidePopup runs.
    /// </summary>
    public void OpenPopup()
    {
        if (notShowPopup) { return; }
        HidePopup();

        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_GetItem")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
        showPopup = true;
    }

    public void OpenPopupTutorial()
    {
        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_Tutorial1")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
    }

    /// <summary>
    /// Clearing showPopup is what lets the navigation buttons respond again.
    /// </summary>
    public void HidePopup()
    {
        for (int i = popup.transform.childCount, n = 0; n < i; n++)
        {
            Transform child = popup.transform.GetChild(n);
            Destroy(child.gameObject);
        }
        showPopup = false;
    }

    /// <summary>
    /// Starts a new message, storing its id as the base of any chain and resetting the step to 0.
    /// An empty iconImage uses the plain text layout, and any other value uses the icon layout with
    /// that sprite from the item atlas. A non-empty se plays a sound.
    /// </summary>
    public void ShowTapText(string _textId)
    {
        tapTextData = tapTextSetting.GetTapTextData(_textId);
        baseId = _textId;
        tapTextCount = 0;

        if (tapTextData.iconImage == String.Empty)
        {
            normalTapTM.text = tapTextData.text;
            GO["NormalText"].SetActive(true);
            GO["IconText"].SetActive(false);
            GO["TextArea"].SetActive(true);
        }
        else
        {
            iconTapTM.text = tapTextData.text;
            GO["Icon"].GetComponent<Image>().sprite = iconAtlasSprite.GetSprite(tapTextData.iconImage);
            GO["Icon"].GetComponent<Image>().SetNativeSize();
            GO["IconText"].SetActive(true);
            GO["NormalText"].SetActive(false);
            GO["TextArea"].SetActive(true);
        }

        if (tapTextData.se != String.Empty)
        {
            Sound.PlaySE(tapTextData.se, 1f);
        }
    }

    /// <summary>
    /// Does nothing when no message is showing. With continuation set, a tap moves to the next id
    /// in the chain (baseId + "Continuation" + n) instead of closing; the count is reset when
    /// the chain ends and when a new message starts.
    /// </summary>
    public void HideTapText()
    {
        // Taps while no message is visible change nothing, not even popups.
        if (!GO["TextArea"].activeSelf) { return; }

        // Every tap that reaches this point also removes any open popup, including one opened by a
        // chain step that granted an item.
        HidePopup();

        if (tapTextData.continuation)
        {
            // E.g. after ShowTapText("X") the first tap loads XContinuation1 and the next
            // XContinuation2; the tap after an entry without continuation closes the area.
            tapTextCount++;
            ChangeTapText(baseId);
        }
        else
        {
            tapTextCount = 0;
            GO["TextArea"].SetActive(false);
        }
    }

    /// <summary>
    /// Loads the entry baseId + "Continuation" + tapTextCount into the text area that is already
    /// visible. Unlike ShowTapText, it leaves TextArea, baseId and the step count alone.
    /// </summary>
    public void ChangeTapText(string _baseId)
    {
        string id = _baseId + "Continuation" + tapTextCount;
        tapTextData = tapTextSetting.GetTapTextData(id);
        if (tapTextData.iconImage == String.Empty)
        {
            normalTapTM.text = tapTextData.text;
            GO["NormalText"].SetActive(true);
            GO["IconText"].SetActive(false);
        }
        else
        {
            iconTapTM.text = tapTextData.text;
            GO["Icon"].GetComponent<Image>().sprite = iconAtlasSprite.GetSprite(tapTextData.iconImage);
            GO["Icon"].GetComponent<Image>().SetNativeSize();
            GO["IconText"].SetActive(true);
            GO["NormalText"].SetActive(false);
        }
        if (tapTextData.se != String.Empty)
        {
            Sound.PlaySE(tapTextData.se, 1f);
        }


        // Fixed steps of particular chains: reaching one calls GetItem with that item number and
        // its popup, then sets the listed flags.
        if (tapTextData.id == "OnClickChesyaCatContinuation8")
        {
            GetItem(3, true);
            UserData.SetFlag("GetItemKey", true);
        }
        else if (tapTextData.id == "GetItemMatchContinuation2")
        {
            GetItem(5, true);
            UserData.SetFlag("GetItemMatch", true);
            UserData.SetFlag("StartUpdateTable", true);
        }
        else if (tapTextData.id == "GetItemCard2Continuation1")
            {
            GetItem(7, true);
            UserData.SetFlag("GetItemCard2", true);
            UserData.SetFlag("StartUpdateR4", true);
        }
        //水晶タップ後に新規タップ発生
        else if (tapTextData.id == "OnClickCrystalContinuation4")
        {
            // This step grants no item and only sets flags.
            UserData.SetFlag("OnClickCrystal", true);
            UserData.SetFlag("StartUpdateTable", true);
        }
        //槍アイテム後にポップアップでたら
        else if (tapTextData.id == "UseItemSpadeContinuation2")
        {
            GetItem(17, true);
            UserData.SetFlag("GetItemNeedle", true);
        }
        //時刻教えられた後にポップアップ出たら
        else if (tapTextData.id == "GetItemClockContinuation3")
        {
            GetItem(19, true);
            UserData.SetFlag("GetItemClock", true);
            UserData.SetFlag("StartUpdate", true);
        }
    }

    /// <summary>
    /// When the GameOverContinue flag is set, FirstRoom keeps the current room on return.
    /// </summary>
    public void SetGameOver()
    {
        ChangeScene("GameOverScene");
    }

	//--------------------
	//ボタンイベント
	//--------------------
	public void OnClickHintButton()
	{
        // An open popup, the navigation lock, an animation or a fade in progress each block the
        // press. The lock is set before leaving so a second tap during the scene change is
        // ignored.
        if (showPopup) { return; }
        if (isPushReload) { return; }
        if (isAnimation) { return;}
        if (BlackOutController.isBlackOuting) { return; }

        isPushReload = true;
        Sound.PlaySE("pyoko", 1f);

        ChangeScene ("HintScene");
	}

	public void OnClickLeftButton()
	{
        if (showPopup) { return; }
        if (isPushReload) { return;}
        if (isAnimation) { return; }
		if (BlackOutController.isBlackOuting) { return; }

        isPushReload = true;
        Sound.PlaySE("pyoko", 1f);
        // The room number moves by one and ChangeRoom reloads it behind the fade; the button is
        // only reachable where SetArrow turned it on.
        UserData.nowRoomNumber -= 1;
        ChangeRoom (UserData.nowRoomNumber);
	}

	public void OnClickRightButton()
	{
        if (showPopup) { return; }
        if (isPushReload) { return; }
        if (isAnimation) { return; }
        if (BlackOutController.isBlackOuting) { return; }

        isPushReload = true;
        Sound.PlaySE("pyoko", 1f);
        UserData.nowRoomNumber += 1;
        ChangeRoom (UserData.nowRoomNumber);
    }

	public void OnClickDownButton()
	{
        if (showPopup) { return; }
        if (isPushReload) { return; }
        if (isAnimation) { return; }
        if (BlackOutController.isBlackOuting) { return; }

        isPushReload = true;
        Sound.PlaySE("pyoko", 1f);

        //詳細画面ならゲームへ戻る
        if (UserData.isDetail && !UserData.isDetail2)
        {
            // A first-level detail returns to the room, and with isDetail2 set the second detail
            // closes back to its first. In room view, room 5 goes back to room 2, and other rooms
            // get only the sound and the lock.
            HideDetail();
            HidePopup();
        }
        else if (UserData.isDetail2)
        {
            HideDetail2();
        }
        else if (UserData.nowRoomNumber == 5)
        {
            UserData.nowRoomNumber = 2;
            ChangeRoom (UserData.nowRoomNumber);
        }
	}
}
