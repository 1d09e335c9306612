/*
 * Controls the table detail view in room 6. Tapping the table opens the tart pop-up, the
 * screwdriver can be taken, and the vase takes two item uses in turn. Item 14 used on the vase
 * gives item 13 and sets UseItemJugInWater; after that, item 13 sets UseItemJug2 and hands over
 * item 15. ChangeImagesByFlag rebuilds the visible sprites from the saved flags on activation and
 * after each change, so the view also reflects progress made in other screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 詳細画面テーブルのコントローラー
/// </summary>
public class DetailLeftR6Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;


    public override IEnumerator OnActiveLayout()
    {
        //詳細画面にする
        UserData.isDetail = true;

        // ゲームオブジェクトを辞書型で取得する
        ObjectController.GetAllGameObject(gameObject);

        // 辞書型で取得したものをキーでどこからでも参照できるように
        roomGO = ObjectController.ObjectGO;

        // 最初に画像を全消しする
        ObjectController.HideDictionary();

        // ゲームマネージャーを探す
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        gameManager.SetArrow(string.Empty);


        // テーブルをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["TableObject"], () =>
        {
            gameManager.ShowDetailPop("Tart");
        });

        ClickEvent.SetOnClickEvent(roomGO["Driver1"], () =>
        {
            GetItemDriver();
        });

        // The handler switches on UseItemJugInWater, so the first vase step can be done only once
        // and later taps go to the second step.
        ClickEvent.SetOnClickEvent(roomGO["Vase"], () =>
        {
            if(UserData.GetFlag("UseItemJugInWater") == false)
            {
                UseItemJugInWater();
            } 
            else
            {
                UseItemJug2();
            }
            
        });

        // フラグに合わせて画像を削除する
        ChangeImagesByFlag();
        
        yield return null;
    }

    /// <summary>
    /// Blocks run in order, and later ones may hide what earlier ones showed. For example, with
    /// both UseItemJugInWater and GetItemJugInRedWater set, VaseWater is shown and then hidden
    /// again.
    /// </summary>
    private void ChangeImagesByFlag()
    {
        // ドライバーを取った
        if (UserData.GetFlag("GetItemDriver") == true)
        {
            roomGO["Driver1"].SetActive(false);
            roomGO["Driver2"].SetActive(true);
        }

        // 水の入った花瓶を取り出した
        if(UserData.GetFlag("UseItemJugInWater") == true)
        {
            roomGO["VaseMark1"].SetActive(false);
            roomGO["VaseMark2"].SetActive(true);
            roomGO["VaseWater"].SetActive(true);
        }

        // 赤い水の入った花瓶
        if(UserData.GetFlag("GetItemJugInRedWater") == true)
        {
            roomGO["VaseWater"].SetActive(false);
        }

        // ケーキをナイフで切る
        if(UserData.GetFlag("UseItemKnife") == true)
        {
            roomGO["Tart1"].SetActive(false);
            roomGO["Tart2"].SetActive(true);
        }

        // ケーキを切り開いた
        if (UserData.GetFlag("GetItemClock") == true)
        {
            roomGO["Tart2"].SetActive(false);
            roomGO["Tart3"].SetActive(true);
        }
    }

    // ドライバーを取るをクリックしたとき
    private void GetItemDriver()
    {
        //アイテムがマックスだったら取れない
        if (UserData.GetFlag("ItemMax") == true)
        {
            // When ItemMax is set, nothing is taken and no flag changes, so the screwdriver stays
            // clickable for another try.
            gameManager.IsItemMax();
        }
        else
        {
            //アイテム画面に表示する
            gameManager.GetItem(11, true);

            // フラグを立てる
            UserData.SetFlag("GetItemDriver", true);

            gameManager.ShowTapText("GetItemDriver");

            // フラグに合わせて画像を削除する
            ChangeImagesByFlag();
        }
    }

    // 水の入った花瓶を使った時
    private void UseItemJugInWater()
    {
        //使うアイテムが違う場合処理しない
        if (UserData.selectedItem != 14)
        {
            // With any other item selected, or none, the tap has no effect.
            return;
        }

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // Hands over item 13 with false as the second argument and without the ItemMax check the
        // other pickups use.
        gameManager.GetItem(13 ,false);

        // フラグを立てる
        UserData.SetFlag("UseItemJugInWater", true);

        gameManager.ShowTapText("UseItemJugInWater");

        ChangeImagesByFlag();
    }

    // 赤い水の中ジョッキを使った時
    private void UseItemJug2()
    {
        //使うアイテムが違う場合処理しない
        if (UserData.selectedItem != 13)
        {
            return;
        }

        //アイテムを使った事を告げる
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemJug2", true);

        // 赤い水の入ったジョッキを取る
        GetItemJugInRedWater();        
    }

    private void GetItemJugInRedWater()
    {
        //アイテムがマックスだったら取れない
        if (UserData.GetFlag("ItemMax") == true)
        {
            gameManager.IsItemMax();
        }
        else
        {
            //アイテム画面に表示する
            gameManager.GetItem(15, true);

            // フラグを立てる
            UserData.SetFlag("GetItemJugInRedWater", true);

            gameManager.ShowTapText("GetItemJugInRedWater");            

            // フラグに合わせて画像を削除する
            ChangeImagesByFlag();
        }
    }
}
