/*
 * Runs the hint screen, which lists hints seven per page; each hint has a first and a last part
 * that the player unlocks by watching a video. Opening the screen sets IsHint so the game screen
 * keeps its room on return, and raises showHintCount, which the game screen uses to time
 * interstitials. Locked parts open the movie popup. Update then watches GameAdManager.watchVideo
 * and calls MovieFinishAction, which unlocks the next part of the hint in showHintNumber and saves
 * it as a HintOpen_ or LastHintOpen_ flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using TMPro;

public class HintManager : LayoutController
{
    private AtlasSprite atlasSprite;
    private HintSettingBase hintData;
    private HintSetting hintSetting;
    public GameObject popup;
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    /// <summary>
    /// hintCount is the number of hints and maxList the rows per page; together they give maxPage.
    /// </summary>
    private int hintCount = 14;
    private int page = 1;
    private int maxPage;
    private int maxList = 7;
    /// <summary>
    /// The hint picked last; MovieFinishAction unlocks this one, so it must be set before the movie
    /// popup opens.
    /// </summary>
    public int showHintNumber;

    public override IEnumerator OnActiveLayout()
	{
        //オブジェクト探索
        ObjectController.GetAllGameObject(GameObject.Find("Canvas"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        UserData.SetFlag("IsHint", true);
        atlasSprite = new AtlasSprite("Images/GameUI_Texture");

        //インステ加算
        int wk = UserData.GetInt("showHintCount");
        wk++;
        UserData.SetInt("showHintCount", wk);

        //ヒントセッティング
        hintSetting = GameObject.Find("HintSetting").GetComponent<HintSetting>();

        //最後のページから計算
        if (hintCount % maxList != 0)
        {
            // Rounds up: 14 hints at 7 per page give exactly 2 pages, while 15 would give 2 + 1 =
            // 3.
            maxPage = (hintCount / maxList) + 1;
        }
        else
        {
            maxPage = hintCount / maxList;
        }

        //リストを作成
        ShowHintList();

		yield return null;
	}

    private void Update()
    {
        // watchVideo is cleared inside MovieFinishAction, so each finished video unlocks one part.
        if (GameAdManager.watchVideo)
        {
            Debug.Log("哈哈哈哈哈哈哈哈哈哈哈哈哈哈哈哈哈");
            MovieFinishAction();
        }
    }

    //矢印を壊したり作ったり
    private void SetArrowButton()
    {
        //先頭
        if (page == 1)
        {
            // Page 1 is checked first and shows only the right arrow, maxPage shows only the left,
            // and pages between show both. The list is then rebuilt for the current page.
            GO["ButtonLeft"].SetActive(false);
            GO["ButtonRight"].SetActive(true);
        }
        //最後
        else if (page == maxPage)
        {
            GO["ButtonLeft"].SetActive(true);
            GO["ButtonRight"].SetActive(false);
        }
        //真ん中
        else
        {
            GO["ButtonLeft"].SetActive(true);
            GO["ButtonRight"].SetActive(true);
        }

        //リストを作成
        SetList();
    }

    //リストを作る
    private void SetList()
    {
        //リストのページと中身を壊し、再度作り直す
        DeleteList();

        //リストをHintSettingから取得
        Dictionary<int, HintSettingBase> Hint = hintSetting.GetHintDataList(page);

        //リストベース
        GameObject baseObj = GO["ListBase"];
        //リストの親
        GameObject parObj = GO["ListParent"];
        // The template row is hidden so only its copies appear.
        baseObj.SetActive(false);

        int list = 0;
        showHintNumber = 0;
        foreach (KeyValuePair<int, HintSettingBase> KV in Hint)
        {
            //作る
            GameObject baseHint = Instantiate(baseObj);
            baseHint.transform.SetParent(parObj.transform, false);
            baseHint.SetActive(true);
            // Rows step down 110 units from y = 345: row 0 sits at 345, row 1 at 235, and the
            // seventh row at -315.
            baseHint.transform.localPosition = new Vector3(0, (345 - (list * 110)), baseHint.transform.localPosition.z);
            baseHint.name = "Hint_" + KV.Key;

            baseHint.transform.Find("ListName").GetComponent<TextMeshProUGUI>().text = KV.Key + ". " + KV.Value.hintTitle;

            //ヒントリストベースの色を変える
            if (UserData.GetFlag("HintOpen_" + KV.Key))
            {
                // Hints whose first part is unlocked get the HintListBaseAfter background.
                baseHint.transform.Find("BaseImage").GetComponent<Image>().sprite = atlasSprite.GetSprite("HintListBaseAfter");
            }

            GameObject eventObj = baseHint.transform.Find("ListName").gameObject;

            // The click handler is added at runtime on the row's ListName text; each pass of
            // foreach has its own KV, so every row reports its own key.
            EventTrigger trigger = eventObj.AddComponent<EventTrigger>();
            trigger.triggers = new List<EventTrigger.Entry>();

            EventTrigger.Entry entry1 = new EventTrigger.Entry();
            entry1.eventID = EventTriggerType.PointerClick;//←EventTriggerTypeをいじるだけ。
            entry1.callback.AddListener((x) => OnClickList(KV.Key));//ここにクリックされたら行う処理を書く。
            trigger.triggers.Add(entry1);

            list++;
        }
    }

    /// <summary>
    /// Remembers the chosen hint, then asks for a video while its first part is still locked, or
    /// shows the first part straight away.
    /// </summary>
    public void OnClickList(int _listNumber)
    {
        Sound.PlaySE("pyoko", 1f);

        showHintNumber = _listNumber;

        //ヒントを開く
        if (!UserData.GetFlag("HintOpen_" + showHintNumber))
        {
            OpenPopupShowMovie();
        }
        else
        {
            ShowHintFirst();
        }
    }

    //リストを壊す
    private void DeleteList()
    {
        // Destroy waits until the end of the frame, so the children stay in the transform while
        // the loop visits each one.
        Transform tra = GO["ListParent"].transform;
        foreach (Transform child in tra)
        {
            Destroy(child.gameObject);
        }
    }

    private void SetFirstHint()
    {
        // Fills the first panel from hintDetail, then reports a FirstHint analytics event whose
        // hintTitle parameter carries the hint number.
        hintData = hintSetting.GetHintData(showHintNumber);
        GO["FirstName"].GetComponent<TextMeshProUGUI>().text = hintData.hintTitle;
        GO["FirstText"].GetComponent<TextMeshProUGUI>().text = hintData.hintDetail;
        string eventName = "FirstHint";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("hintTitle", showHintNumber);
        Analytics.CustomEvent(eventName, parameters);
    }

    private void SetLastHint()
    {
        // Same as SetFirstHint but uses hintMoreDetail and a LastHint event.
        hintData = hintSetting.GetHintData(showHintNumber);
        GO["LastName"].GetComponent<TextMeshProUGUI>().text = hintData.hintTitle;
        GO["LastText"].GetComponent<TextMeshProUGUI>().text = hintData.hintMoreDetail;
        string eventName = "LastHint";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("hintTitle", showHintNumber);
        Analytics.CustomEvent(eventName, parameters);
    }

    //動画見る用ポップアップ開く
    private void OpenPopupShowMovie()
    {
        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_ShowMovie")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
    }

    //動画がない時のポップアップ開く
    private void OpenPopupNoMovie()
    {
        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_NoMovie")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
    }

    /// <summary>
    /// Unlocks in order: a hint without its first part gets that part, an opened one gets its last
    /// part, and the unlocked panel is shown at once.
    /// </summary>
    private void MovieFinishAction()
    {
        //まだ開けていないとき、１つ目を開く
        if (!UserData.GetFlag("HintOpen_" + showHintNumber))
        {
            UserData.SetFlag("HintOpen_" + showHintNumber, true);
            ShowHintFirst();
        }
        else
        {
            UserData.SetFlag("LastHintOpen_" + showHintNumber, true);
            ShowHintLast();
        }
        GameAdManager.watchVideo = false;
    }

    //---------------------
    //表示
    //---------------------

    //ヒント表示
    public void ShowHintList()
    {
        Sound.PlaySE("pyoko", 1f);
        //表示切り替え
        GO["HintList"].SetActive(true);
        GO["HintFirst"].SetActive(false);
        GO["HintLast"].SetActive(false);

        // Any language other than Japanese gets the non-Japanese heading; the two hint panels
        // below follow the same rule.
        if (Initializer.language != "Japanese")
        {
            GO["PageName"].GetComponent<TextMeshProUGUI>().text = "提示一览";
        }
        else
        {
            GO["PageName"].GetComponent<TextMeshProUGUI>().text = "ヒント一覧";
        }

        SetArrowButton();
    }

    //ヒント１表示
    public void ShowHintFirst()
    {
        Sound.PlaySE("pyoko", 1f);
        //表示切り替え
        GO["HintList"].SetActive(false);
        GO["HintFirst"].SetActive(true);
        GO["HintLast"].SetActive(false);

        if (Initializer.language != "Japanese")
        {
            GO["PageName"].GetComponent<TextMeshProUGUI>().text = "提示1";
        }
        else
        {
            GO["PageName"].GetComponent<TextMeshProUGUI>().text = "ヒント1";
        }
        SetFirstHint();
    }

    //ヒント２表示
    public void ShowHintLast()
    {
        Sound.PlaySE("pyoko", 1f);
        // Without the LastHintOpen_ flag the movie popup opens instead, and the panel appears
        // later through MovieFinishAction.
        if (!UserData.GetFlag("LastHintOpen_" + showHintNumber))
        {
            //動画を見させる
            OpenPopupShowMovie();
        }
        else
        {
            //動画を見たら2ページ目表示
            //表示切り替え
            GO["HintList"].SetActive(false);
            GO["HintFirst"].SetActive(false);
            GO["HintLast"].SetActive(true);

            if (Initializer.language != "Japanese")
            {
                GO["PageName"].GetComponent<TextMeshProUGUI>().text = "提示2";
            }
            else
            {
                GO["PageName"].GetComponent<TextMeshProUGUI>().text = "ヒント2";
            }
            SetLastHint();
        }
    }

    //-------------------
    //ボタンイベント
    //-------------------
    public void OnClickHintList()
    {
        Sound.PlaySE("pyoko", 1f);
        ShowHintList();
    }

    public void OnClickHintFirst()
    {
        Sound.PlaySE("pyoko", 1f);
        ShowHintFirst();
    }

    public void OnClickHintLast()
    {
        Sound.PlaySE("pyoko", 1f);
        ShowHintLast();
    }

    public void OnClickButtonLeft()
    {
        Sound.PlaySE("pyoko", 1f);
        // page has no bounds here; it stays within 1 to maxPage only because SetArrowButton hides
        // the arrow at each end.
        page--;
        SetArrowButton();
    }

    public void OnClickButtonRight()
    {
        Sound.PlaySE("pyoko", 1f);
        page++;
        SetArrowButton();
    }

    public void OnClickButtonBack()
    {
        Sound.PlaySE("pyoko", 1f);
        // The game screen keeps its room on return because IsHint was set on entry.
        ChangeScene("GameScene");
    }

    public void OpenPopupTutorial()
    {
        Sound.PlaySE("pyoko", 1f);
        GameObject guiObj = Instantiate(Resources.Load("Prefabs/Popup/Popup_Tutorial1")) as GameObject;
        guiObj.transform.SetParent(popup.transform, false);
    }
}
