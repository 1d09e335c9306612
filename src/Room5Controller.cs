/*
 * Controls room 5, which holds three steps in sequence. Item 15 used on any of the nine roses sets
 * UseItemJugInRedWater, recolours the roses and shows the door object. Six door panels then each
 * cycle from 1 to 4 and are checked against a fixed code after every tap, setting R5RoseQuestClear
 * on a match. Once cleared, the door opens to reveal a spade that becomes item 16. Item 16 used on
 * the soldier's body replaces the needle and changes the face. ChangeImagesByFlag rebuilds the
 * view from saved flags on each activation and after each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ルーム5のコントローラー
/// </summary>
public class Room5Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    /// <summary>
    /// Index 0 has no panel and stays 0 in both arrays. Panels 1 to 6 start at 1, the lowest value
    /// they can show.
    /// </summary>
    private int[] answer = { 0, 1, 1, 1, 1, 1, 1 };
    /// <summary>
    /// Panel n is compared at index n, so the door opens when the panels read 4,3,4,4,1,3.
    /// </summary>
    private int[] correctAnswer = { 0, 4, 3, 4, 4, 1, 3 };
    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        //詳細画面じゃなくする
        UserData.isDetail = false;

        // ゲームオブジェクトを辞書型で取得する
        ObjectController.GetAllGameObject(gameObject);

        // 辞書型で取得したものをキーでどこからでも参照できるように
        roomGO = ObjectController.ObjectGO;

        // ゲームマネージャーを探す
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        // 矢印ボタンの生成
        gameManager.SetArrow("BR");

        // 各オブジェクトへのクリックを設定
        for (int i = 1; i <= 9; i++)
        {
            int i_Copy = i;

            // A for loop shares one variable across iterations, so each closure needs its own
            // copy. Without it, every rose would pass 10.
            ClickEvent.SetOnClickEvent(roomGO["Rose" + i_Copy], () =>
            {
                UseItemJugInRedWater(i_Copy);
            }, true);
        }
        for (int i = 1; i <= 6; i++)
        {
            int i_Copy = i;

            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
            {
                OnClickPanel(i_Copy);
            }, true);
        }

        // ドアをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["Close"], () =>
        {
            // Before the quest is cleared, the door does nothing. Afterwards each tap plays the
            // door sound and re-applies the flags, which swaps Close for Open and hides the
            // panels.
            OnClickDoor();
        });

        // 兵士のスペードマークをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["DoorSpade"], () =>
        {
            GetItemSpade();
        });

        // 兵士の身体をクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["Body"], () =>
        {
            UseItemSpade();
        });

        // フラグに合わせて画像を削除する
        ChangeImagesByFlag();
        
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        // 薔薇に赤い水を使った
        if (UserData.GetFlag("UseItemJugInRedWater") == true)
        {
            roomGO["DoorObject"].SetActive(true);
            for (int i = 1; i <= 9; i++)
            {
                roomGO["Rose" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room5_Rose2");
            }
        }

        // ドアの薔薇をクリアした
        if (UserData.GetFlag("R5RoseQuestClear") == true)
        {
            roomGO["Close"].SetActive(false);
            roomGO["Open"].SetActive(true);
            roomGO["DoorSpade"].SetActive(true);

            for (int i = 1; i <= 6; i++)
            {
                roomGO["Panel_" + i].SetActive(false);
            }
        }

        // スペードマークを取った
        if (UserData.GetFlag("GetItemSpade") == true)
        {
            roomGO["DoorSpade"].SetActive(false);
        }

        // スペードマークを貼った
        if (UserData.GetFlag("UseItemSpade") == true)
        {
            roomGO["Needle"].SetActive(false);
            roomGO["SoldierSpade"].SetActive(true);
            roomGO["Face1"].SetActive(true);
            roomGO["Face2"].SetActive(false);
        }
    }

    // 薔薇に赤い水を使ったとき
    private void UseItemJugInRedWater(int _roseNumber)
    {
        //使うアイテムが違う場合処理しない
        if (UserData.selectedItem != 15)
        {
            return;
        }

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemJugInRedWater", true);

        // Only the tapped rose changes at once; the other eight follow when the delayed refresh
        // runs a second later.
        roomGO["Rose" + _roseNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room5_Rose2");

        // The Invoke below finds the method by its name string, so renaming ChangeImagesByFlag
        // would stop this delayed refresh.
        gameManager.ShowTapText("UseItemJugInRedWater");

        // 時間差でフラグチェンジ
        Invoke("ChangeImagesByFlag", 1f);
    }

    // ドアをクリックしたとき
    private void OnClickDoor()
    {
        //クエスト達成 ＆ フラグON
        if (UserData.GetFlag("R5RoseQuestClear") == true)
        {
            // SE再生
            Sound.PlaySE("door_open");

            // フラグに合わせて画像を削除する
            ChangeImagesByFlag();
        }
    }

    // スペードマークをクリックしたとき
    private void GetItemSpade()
    {
        //アイテムがマックスだったら取れない
        if (UserData.GetFlag("ItemMax") == true)
        {
            gameManager.IsItemMax();
        }
        else
        {
            //アイテム画面に表示する
            gameManager.GetItem(16, true);

            // フラグを立てる
            UserData.SetFlag("GetItemSpade", true);

            gameManager.ShowTapText("GetItemSpade");

            // フラグに合わせて画像を削除する
            ChangeImagesByFlag();
        }
    }

    // スペードアイテムを使った時
    private void UseItemSpade()
    {
        //使うアイテムが違う場合処理しない
        if (UserData.selectedItem != 16)
        {
            // With another item selected, the hint depends on progress: roses not yet watered,
            // watered but needle not yet taken, or needle already taken.
            if (UserData.GetFlag("UseItemJugInRedWater") == false)
            {
                gameManager.ShowTapText("UseItemSpadeBefore");
            } 
            else if(UserData.GetFlag("UseItemJugInRedWater") == true && UserData.GetFlag("GetItemNeedle") == false)
            {
                gameManager.ShowTapText("UseItemSpadeAfter");
            }
            else if(UserData.GetFlag("UseItemJugInRedWater") == true && UserData.GetFlag("GetItemNeedle") == true)
            {
                gameManager.ShowTapText("GetItemNeedleAfter");
            }
            
            return;
        }

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemSpade", true);

        gameManager.ShowTapText("UseItemSpade");

        // フラグに合わせて画像を削除する
        ChangeImagesByFlag();
    }

    // リセットする
    private void Reset()
    {
        answer = new int[] { 0, 1, 1, 1, 1, 1, 1 };
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room5_DoorRose" + answer[i]);
        }
        isEpual = true;
    }

    // 番号を変える
    private void OnClickPanel(int panelNumber)
    {
        // Runs first so that, once an earlier tap has cleared the code, a panel tap also opens the
        // door and hides the panels.
        OnClickDoor();

        Sound.PlaySE("pyoko");

        // Values wrap within 1 to 4, for example 3, 4, 1.
        if (answer[panelNumber] < 4)
        {
            answer[panelNumber]++;
        }
        else
        {
            answer[panelNumber] = 1;
        }

        roomGO["Panel_" + panelNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room5_DoorRose" + answer[panelNumber]);

        // Reset before each check, because AnswerCheck only ever sets it to false.
        isEpual = true;

        AnswerCheck();
    }

    // 答えチェック
    private void AnswerCheck()
    {
        // すでにクエストをクリアしたら処理しない
        if (UserData.GetFlag("R5RoseQuestClear"))
        {
            return;
        }

        // 答えと回答を比較して、答えとあっていなかったら処理しない
        for (int i = 0; i <= answer.Length - 1; i++)
        {
            if (!correctAnswer[i].Equals(answer[i]))
            {
                isEpual = false;
                break;
            }
        }

        if (!isEpual)
            return;

        //終了処理                                                                                       
        UserData.SetFlag("R5RoseQuestClear", true);
        // Only the flag is set here. The door image changes on the next door or panel tap, through
        // OnClickDoor.
        gameManager.ShowTapText("QuestClear");
    }
}
