/*
 * Controls the tart detail view, which opens as a second detail layer. Using item 18 on the tart
 * cuts it and reveals a clock that can then be tapped. Visible sprites follow the UseItemKnife and
 * GetItemClock flags. They are refreshed on activation, after each action and whenever the
 * StartUpdate flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 詳細画面　ケーキのコントローラー
/// </summary>
public class DetailTartController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;

    public override IEnumerator OnActiveLayout()
    {
        //詳細画面にする
        UserData.isDetail2 = true;

        // ゲームオブジェクトを辞書型で取得する
        ObjectController.GetAllGameObject(gameObject);

        // 辞書型で取得したものをキーでどこからでも参照できるように
        roomGO = ObjectController.ObjectGO;

        // 最初に画像を全消しする
        ObjectController.HideDictionary();

        // ゲームマネージャーを探す
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        gameManager.SetArrow(string.Empty);       
       
        // 戻るボタンをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            // Closes with HideDetail2, matching the isDetail2 layer set on activation rather than
            // the first detail layer.
            gameManager.HideDetail2();

            Sound.PlaySE("pyoko", 1f);
        });

        // ケーキをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["Tart1"], () =>
        {
            UseItemKnife();
        });

        // 時計をクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["Clock"], () =>
        {
            GetItemClock();
        });

        // フラグに合わせて画像を削除する
        ChangeImagesByFlag();

        yield return null;
    }

    private void Update()
    {
        // StartUpdate works as a one-shot request: it is polled each frame, triggers one refresh
        // and is cleared so the refresh does not repeat.
        if (UserData.GetFlag("StartUpdate"))
        {
            ChangeImagesByFlag();      
            UserData.SetFlag("StartUpdate", false);
        }
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemKnife") == true)
        {
            roomGO["Tart1"].SetActive(false);
            roomGO["Tart2"].SetActive(true);
            roomGO["Clock"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemClock") == true)
        {
            // Checked after the knife block, so a taken clock stays hidden even though the cut
            // state shows it.
            roomGO["Clock"].SetActive(false);
        }
    }

    // ケーキにナイフを使った時
    private void UseItemKnife()
    {
        // 使用アイテムが違う場合処理しない
        if(UserData.selectedItem != 18)
        {
            // With the wrong item, a hint appears only while the tart is still uncut; after
            // cutting, such taps do nothing.
            if(UserData.GetFlag("UseItemKnife") == false)
            {
                gameManager.ShowTapText("UseItemKnifeBefore");
            }               

            return;
        }

        // アイテムを使用
        gameManager.UseItem(true);

        // フラグを立てる
        UserData.SetFlag("UseItemKnife", true);

        // テキストを表示する
        gameManager.ShowTapText("UseItemKnife");

        // チェンジ
        ChangeImagesByFlag();
    }

    // かわいい時計を取るとき
    private void GetItemClock()
    {
        //アイテムがマックスだったら取れない
        if (UserData.GetFlag("ItemMax") == true)
        {
            gameManager.IsItemMax();
        }
        else
        {
            // テキストを表示する
            gameManager.ShowTapText("GetItemClock");

            // チェンジ
            ChangeImagesByFlag();
        }
    }
}
