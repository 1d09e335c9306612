/*
 * Runs an ordering puzzle on four cards that unlocks after item 2 is placed. Each tap on panels 1
 * to 4 stores the running tap count in answer[panel], and flipOver blocks a second tap on the same
 * panel. The fourth distinct tap triggers AnswerCheck. A wrong order shows a failure text, and
 * Reset restores the card faces after one second. The right order sets R1CardQuestClear, after
 * which taps are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailR1CardQuestController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    GameManager gameManager;
    private int count;
    /// <summary>
    /// Indexed by panel number 1 to 4. Index 0 is never set by a tap, which is why these arrays
    /// have five slots.
    /// </summary>
    private bool[] flipOver = new bool[5];
    private int[] answer = new int[5];
    /// <summary>
    /// Required tap position for each panel, with index 0 matching the untouched answer[0].
    /// Example: tapping panels 4, 1, 2, 3 gives answer = {0,2,3,4,1}, which passes.
    /// </summary>
    private int[] correctAnswer = new int[] { 0, 2, 3, 4, 1 };
    /// <summary>
    /// Set to false by the first mismatch in AnswerCheck and set back to true only by Reset.
    /// </summary>
    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(this.gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("");
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => { gameManager.HideDetail(); Sound.PlaySE("pyoko"); });
        ClickEvent.SetOnClickEvent(roomGO["CardPutCollider"], () => { UseItemCard(); });
        for (int i = 1; i <= 4; i++)
        {
            // Copied into a local so that each lambda captures its own panel number rather than
            // the shared loop variable.
            int panel = i;
            ClickEvent.SetOnClickEvent(roomGO["Panel_" + panel], () => { OnClickPanel(panel); }, true);
        }

        // If the card was placed on an earlier visit, any previous tap progress is discarded and
        // the card faces are restored before flags are applied.
        if (UserData.GetFlag("UseItemCard"))
        {
            Reset();
        }

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemCard"))
        {
            roomGO["CardPutCollider"].SetActive(false);
            roomGO["Panel_2"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_Card2");
            roomGO["Panel_2"].SetActive(true);
        }

        if (UserData.GetFlag("CardFlipOver"))
        {
            roomGO["Panel_1"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_Card1");
            roomGO["Panel_3"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_Card3");
            roomGO["Panel_4"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_Card4");
        }
    }

    private void UseItemCard()
    {
        if (UserData.selectedItem != 2) return;
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemCard", true);
        Sound.PlaySE("mono_in");

        ChangeImagesByFlag();
        // Reset is called by name after 2 seconds, so renaming that method breaks this call
        // without a compile error.
        Invoke("Reset", 2f);
    }

    private void CardFlipOver()
    {
        UserData.SetFlag("CardFlipOver", true);

        ChangeImagesByFlag();
    }

    void Reset()
    {
        count = 0;
        answer = new int[5];
        flipOver = new bool[5];

        // Runs i from 1 to 4, matching Panel_1 to Panel_4, because answer.Length is 5.
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            UserData.SetSmallBoxQuestAnswer(i, 0);
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_Card" + i);
        }
        isEpual = true;
    }

    void OnClickPanel(int panelNumber)
    {
        if (!UserData.GetFlag("UseItemCard")) {
            gameManager.ShowTapText("UseItemCardBefore");
            return;
        }
        if (UserData.GetFlag("R1CardQuestClear")) return;
        // Ignores repeat taps, so count rises once per panel and reaches 4 only after all four
        // panels are tapped.
        if (flipOver[panelNumber]) return;

        Sound.PlaySE("pyoko");

        flipOver[panelNumber] = true;
        count++;
        answer[panelNumber] = count;
        // The card-back sprite marks a panel as tapped until Reset puts its face back.
        roomGO["Panel_" + panelNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("DetailCardQuest_CardBase");

        if (count == 4)
        {
            AnswerCheck();
        }
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R1CardQuestClear")) return;

        // Compares all five slots, including index 0, which is 0 on both sides.
        for (int i = 0; i <= answer.Length - 1; i++)
        {
            if (!correctAnswer[i].Equals(answer[i]))
            {
                isEpual = false;
                break;
            }
        }

        if (!isEpual)
        {
            gameManager.ShowTapText("QuestFailure");
            // Reset is invoked by name after 1 second, so the failure text shows with the wrong
            // order still displayed.
            Invoke("Reset", 1f);
        }
        else
        {
            UserData.SetFlag("R1CardQuestClear", true);
            gameManager.ShowTapText("QuestClear");
        }
    }
}
