/*
 * Runs the big-clock code puzzle in a detail view. Four number panels each cycle through the
 * digits 0 to 9 on tap, and the OK button checks the entry against two accepted codes. A match
 * sets the R10BigClockQuestClear flag, which locks the panels and turns OK into a close button. A
 * miss shows a failure text and resets every panel to 0. Index 0 of the answer arrays has no panel
 * and stays 0 on both sides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 詳細画面 大時計のコントローラー
/// </summary>
public class DetailBigClockController : LayoutController
{
    /// <summary>
    /// Static, so it is shared by every instance and replaced with ObjectController's dictionary on
    /// each activation. Every key used below must exist in the layout, or the lookup throws.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    private int[] answer = { 0, 0, 0, 0, 0 };
    /// <summary>
    /// Panel n is compared at index n, so the accepted codes read 1,1,4,5 here and 2,3,4,5 in
    /// correctAnswer2 across panels 1 to 4.
    /// </summary>
    private int[] correctAnswer = { 0, 1, 1, 4, 5 };
    private int[] correctAnswer2 = { 0, 2, 3, 4, 5 };
    /// <summary>
    /// Carries the comparison result from AnswerCheck into AnswerJudge. It must be true before a
    /// check starts; Reset restores it after a failure.
    /// </summary>
    private bool isEpual = true;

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


        // 戻るボタンをクリックしたとき
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();

            Sound.PlaySE("pyoko", 1f);
        });

        for (int i = 1; i <= 4; i++)
        {
            // A C# for loop shares one variable across all iterations, so each closure needs its
            // own copy. Without it, every panel would pass 5.
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
             {
                 OnClickPanel(i_Copy);
             }, true);
        }

        // OK
        ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
        {
            if (UserData.GetFlag("R10BigClockQuestClear") == false)
            {
                AnswerCheck();
            }
            else
            {
                gameManager.HideDetail();
            }
        });

        // フラグに合わせて画像を削除する
        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        
    }

    // リセットする
    private void Reset()
    {
        answer = new int[] { 0, 0, 0, 0, 0 };

        for (int i = 1; i <= answer.Length - 1; i++)
        {
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite4.GetSprite("DetailBigClock_Number" + answer[i]);
        }

        isEpual = true;
    }

    // 番号を変える
    private void OnClickPanel(int buttonNumber)
    {
        if (UserData.GetFlag("R10BigClockQuestClear") == true)
        {
            return;
        }

        Sound.PlaySE("pyoko");

        // Digits wrap, so a panel at 9 goes back to 0, for example 8, 9, 0, 1.
        if (answer[buttonNumber] < 9)
        {
            answer[buttonNumber]++;
        }
        else
        {
            answer[buttonNumber] = 0;
        }

        roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite4.GetSprite("DetailBigClock_Number" + answer[buttonNumber]);
    }

    // 答えチェック
    private void AnswerCheck()
    {
        // すでにクエストをクリアしたら処理しない
        if (UserData.GetFlag("R10BigClockQuestClear"))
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

        // 答えと合っていなかったら追加の答えと比較
        if (!isEpual)
        {
            // Reached only when the first code fails; AnswerCheck2 then resets the flag and
            // decides alone. For example, panels 2,3,4,5 fail at index 1 here and pass there.
            AnswerCheck2();
        }
        else
        {
            AnswerJudge();
        }
    }

    // 答えチェック2
    private void AnswerCheck2()
    {
        isEpual = true;

        // 答えと回答を比較して、答えとあっていなかったら処理しない
        for (int i = 0; i <= answer.Length - 1; i++)
        {
            if (!correctAnswer2[i].Equals(answer[i]))
            {
                isEpual = false;
                break;
            }
        }

        AnswerJudge();
    }

    // 答えが合っているかのジャッジ
    private void AnswerJudge()
    {
        if (!isEpual)
        {
            gameManager.ShowTapText("QuestFailure");
            Reset();
        }
        else
        {
            //終了処理                                                                                       
            UserData.SetFlag("R10BigClockQuestClear", true);
            gameManager.ShowTapText("QuestClear");
        }
    }
}
