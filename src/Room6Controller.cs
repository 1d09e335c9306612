/*
 * Controls room 6 and its clock chain, which ends the game. Item 17 used on the clock centre sets
 * UseItemNeedle and reveals a knife that becomes item 18. Item 20 used on the screw hole sets
 * UseItemScrew, and a later tap turns the screw, which activates the collider that opens the
 * big-clock puzzle. When R10BigClockQuestClear is set, the escape hole appears; tapping it sets
 * GameClear and loads MangaScene. ChangeImagesByFlag also mirrors table, vase and tart progress
 * made in the detail views.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// ルーム6の画面
/// </summary>
public class Room6Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;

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
        gameManager.SetArrow("L");

        // クリックアクション
        ClickEvent.SetOnClickEvent(roomGO["LeftCollider"], () =>
        {
            gameManager.ShowDetail("LeftR6");
        });

        // かわいい時計
        ClickEvent.SetOnClickEvent(roomGO["ClockCollider"], () =>
        {
            gameManager.ShowDetail("BigClockQuest");
        });

        // かわいい時計の中心
        ClickEvent.SetOnClickEvent(roomGO["ClockCenter"], () =>
        {
            UseItemNeedle();
        });

        // 時計のナイフ
        ClickEvent.SetOnClickEvent(roomGO["Knife"], () =>
        {
            GetItemKnife();
        });

        // 時計のネジ穴 時計の後ろ側
        ClickEvent.SetOnClickEvent(roomGO["ClockScrewHole"], () =>
        {
            // Switches on UseItemScrew, so the first tap with the right item attaches the screw
            // and every later tap turns it.
            if(UserData.GetFlag("UseItemScrew") == false)
            {
                UseItemScrew();
            }
            else
            {
                // OnClickScrew sets its flag first, then tweens the screw to z = -180 over one
                // second. It delays the refresh to 1.2 seconds so the refresh runs after the tween
                // ends. That Invoke looks the method up by the name ChangeImagesByFlag.
                OnClickScrew();
            }            
        });

        // 抜け穴
        ClickEvent.SetOnClickEvent(roomGO["ClockEscapeHole"], () =>
        {
            OnClickEscapeHole();
        });

        // フラグに合わせて画像の変更
        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// Order matters, because later blocks override earlier ones. For example,
    /// R10BigClockQuestClear hides ClockLongNeedle, ClockCollider and ClockTears, which the needle
    /// and screw blocks switched on.
    /// </summary>
    private void ChangeImagesByFlag()
    {
        // ドライバーを取った
        if (UserData.GetFlag("GetItemDriver") == true)
        {
            roomGO["WallClock1"].SetActive(false);
            roomGO["WallClock2"].SetActive(true);
        }

        // 水の入った花瓶を使った
        if (UserData.GetFlag("UseItemJugInWater") == true)
        {
            roomGO["Vase1"].SetActive(false);
            roomGO["Vase2"].SetActive(true);
        }

        // 赤い飲み物を取った
        if (UserData.GetFlag("GetItemJugInRedWater") == true)
        {
            roomGO["Vase2"].SetActive(false);
            roomGO["Vase3"].SetActive(true);
        }

        // 長針を使った
        if (UserData.GetFlag("UseItemNeedle") == true)
        {
            roomGO["ClockLongNeedle"].SetActive(true);
            roomGO["ClockMark"].SetActive(false);
            roomGO["Knife"].SetActive(true);
        }

        // かわいい時計のナイフを取った
        if (UserData.GetFlag("GetItemKnife") == true)
        {
            roomGO["Knife"].SetActive(false);
        }

        // ケーキを切り開いたとき
        if (UserData.GetFlag("UseItemKnife") == true)
        {
            roomGO["Tart1"].SetActive(false);
            roomGO["Tart2"].SetActive(true);            
        }

        // ひみつの秘密の時計をとったとき
        if (UserData.GetFlag("GetItemClock") == true)
        {
            roomGO["Tart2"].SetActive(false);
            roomGO["Tart3"].SetActive(true);
        }

        // ネジを着けた時計
        if(UserData.GetFlag("UseItemScrew") == true)
        {
            roomGO["ClockScrew"].SetActive(true);
        }

        // ネジを回したとき
        if(UserData.GetFlag("OnClickScrew") == true)
        {
            // Sets the final angle directly, so when the room is shown again the screw appears
            // already turned without replaying the tween.
            roomGO["ClockScrew"].transform.eulerAngles = new Vector3(0, 0, -180);
            roomGO["ClockTears"].SetActive(true);
            roomGO["ClockCollider"].SetActive(true);
        }

        // 時計のクイズをクリアしたとき
        if(UserData.GetFlag("R10BigClockQuestClear") == true)
        {
            roomGO["ClockLongNeedle"].SetActive(false);
            roomGO["ClockCollider"].SetActive(false);
            roomGO["ClockTears"].SetActive(false);
            roomGO["ClockEscapeHole"].SetActive(true);
        }
    }

    // 中心部で時計の長針を使う
    private void UseItemNeedle()
    {
        // すでに処理されていたらここで処理しない
        if (UserData.GetFlag("UseItemNeedle"))
        {
            // Checked before the selected item, so once the needle is in place any tap on the
            // centre shows this text.
            gameManager.ShowTapText("UseItemNeedleAfter");
            return;
        }

        // アイテムを使わないときは処理しない
        if (UserData.selectedItem != 17)
        {
            return;
        }

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemNeedle", true);

        // player SE再生
        Sound.PlaySE("mono_in");

        // フラグに合わせて画像の変更
        ChangeImagesByFlag();
    }

    // 時計にあるナイフを取った時
    private void GetItemKnife()
    {
        //アイテムがマックスだったら取れない
        if (UserData.GetFlag("ItemMax") == true)
        {
            gameManager.IsItemMax();
        }
        else
        {
            //アイテム画面に表示する
            gameManager.GetItem(18, true);

            // フラグを立てる
            UserData.SetFlag("GetItemKnife", true);

            // テキストを表示する
            gameManager.ShowTapText("GetItemKnife");

            // フラグによって画像を変更する
            ChangeImagesByFlag();
        }
    }

    // ネジを使った時
    private void UseItemScrew()
    {
        // 使用する、しない分岐時
        if (UserData.selectedItem != 20)
        {
            // With another item selected, the needle text is shown only if the needle has been
            // used; otherwise the tap is ignored.
            if (UserData.GetFlag("UseItemNeedle"))
            {
                gameManager.ShowTapText("UseItemNeedleAfter");
                return;
            }
            return;
        }        

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemScrew", true);

        // player SE再生
        Sound.PlaySE("mono_in");

        // フラグによって画像を変更する
        ChangeImagesByFlag();
    }

    // ネジを回す
    private void OnClickScrew()
    {
        // フラグを立てる
        UserData.SetFlag("OnClickScrew", true);

        // まわすSEを再生
        Sound.PlaySE("flash");

        // ネジを回すアニメーション
        roomGO["ClockScrew"].transform.DORotate(new Vector3(0, 0, -180), 1f, RotateMode.Fast);

        // フラグによって画像を変更する
        Invoke("ChangeImagesByFlag", 1.2f);
    }

    // 抜け穴をクリックしたとき
    private void OnClickEscapeHole()
    {
        //ゲームクリアフラグ　オン
        UserData.SetFlag("GameClear", true);
        //最終画面に飛ぶ
        ChangeScene("MangaScene");
    }
}
