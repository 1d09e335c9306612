/*
 * Tests of the hint screen that drive the game through Play: each test reboots with Play.Continue,
 * taps named objects, then checks what is on screen, the values saved in UserData and the lines
 * printed to Engine.Output. The ad checks match exact output lines. Play.Forget clears the output
 * between phases so each count or absence covers only that phase. GameAdManager.InstCounter is how
 * many hint visits, or separately how many pause rounds, lead to one full-screen ad, and the
 * counter tests are written against it rather than a fixed number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HintTests
{
    /// <summary>
    /// Ads counts only lines equal to this text, so any change to the printed wording turns every
    /// ad count into zero.
    /// </summary>
    private const string FullScreenAd = "[ad] i-mobile full screen shown IMOBILE_FULLSCREEN_SPOT_ID";
    /// <summary>
    /// Tests only check whether this line was printed, so several videos in one phase still read as
    /// one.
    /// </summary>
    private const string Video = "[ad] rewarded video shown ADMOB_REWARDED_AD_UNIT_ID";

    /// <summary>
    /// GameObject.Find sees only active objects, so asking for a row on the page not shown gets no
    /// object, and reading its transform fails instead of returning null.
    /// </summary>
    private static Transform Row(int hint)
    {
        return GameObject.Find("Hint_" + hint).transform;
    }

    private static string RowText(int hint)
    {
        return Row(hint).Find("ListName").GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    /// <summary>
    /// ListParent's child count is the number of rows on the page in view: 7 for each of the two
    /// pages in the first test.
    /// </summary>
    private static int Rows()
    {
        return GameObject.Find("ListParent").transform.childCount;
    }

    /// <summary>
    /// FindAll counts every match rather than testing presence, so two interstitials read as 2;
    /// after Play.Forget the count starts again from zero.
    /// </summary>
    private static int Ads()
    {
        return Engine.Output.FindAll(l => l == FullScreenAd).Count;
    }

    /// <summary>
    /// A pause followed by a resume is what moves PausedCount; the three seconds of run let any ad
    /// from that round reach the output before Ads is read.
    /// </summary>
    private static void PauseRound()
    {
        Engine.Pause(true);
        Engine.Pause(false);
        Engine.Run(3f);
    }

    [Fact]
    public void HintButtonOpensTwoPagesOfSevenAndBackKeepsTheRoom()
    {
        Play.Continue();
        // Stage 2 begins in room 2, yet the player has walked back to room 1.
        UserData.SetInt("nowStageNumber", 2);
        // On a fresh save, opening the list takes showHintCount from 0 to 1.
        Play.Tap("HintButton");
        Assert.True(Play.Shown("HintManager"));
        Assert.Equal(1, UserData.GetInt("showHintCount"));
        Assert.Equal("ヒント一覧", Play.Text("PageName"));
        Assert.Equal(7, Rows());
        Assert.Equal("1. 始めにやる事", RowText(1));
        Assert.False(Play.Shown("ButtonLeft"));

        // Page two holds hints 8 to 14, again 7 rows; Hint_7 is not found because page one's rows
        // are hidden.
        Play.Tap("ButtonRight");
        Assert.Equal(7, Rows());
        Assert.Equal("14. 巨大時計の謎", RowText(14));
        Assert.False(Play.Shown("Hint_7"));
        Assert.False(Play.Shown("ButtonRight"));

        // Back shows room 1 although nowStageNumber says 2, so the room comes back from the room
        // in play, not from the stage.
        Play.Tap("ButtonBack");
        Assert.True(Play.Shown("GameManager"));
        Assert.True(Play.Shown("Room1(Clone)"));

        // Continue reboots and wipes the save, so only LANG differs here and the list text follows
        // it.
        Play.Continue(lang: "zh_CN.UTF-8");
        Play.Tap("HintButton");
        Assert.Equal("提示一览", Play.Text("PageName"));
        Assert.Equal("1. 开始要做的事情", RowText(1));
    }

    [Fact]
    public void WithNoVideoToBeHadShowStopsTheMusicAndTheNoAdPanelClosesWithTheRowShut()
    {
        // The variable leaves no video to show; finally clears it, since later tests share the
        // process environment.
        Environment.SetEnvironmentVariable("ADMOB_NO_FILL", "1");
        try
        {
            Play.Continue();
            Play.Tap("HintButton");
            Play.Taps("Hint_3/ListName", "ButtonShow");
            Assert.True(Play.Printed("[bgm] game stopped"));
            Assert.False(Play.Printed(Video));
            Assert.True(Play.Shown("NoAd"));

            // Closing the no-ad panel also takes the video pop-up away, and hint 3 stays locked:
            // no HintOpen_3 flag and no opened-row sprite.
            Play.Tap("ButtonNoAdClose");
            Assert.False(Play.Shown("Popup_ShowMovie(Clone)"));
            Assert.False(Play.Shown("HintFirst"));
            Assert.False(UserData.GetFlag("HintOpen_3"));
            Assert.Null(Row(3).Find("BaseImage").GetComponent<Image>().sprite);
        }
        finally
        {
            Environment.SetEnvironmentVariable("ADMOB_NO_FILL", null);
        }
    }

    [Fact]
    public void EachPartOfAHintTakesOneVideoAndOpenedRowsGoStraightToPartOne()
    {
        Play.Continue();
        Play.Tap("HintButton");
        // A locked row asks for a video before showing anything of the hint.
        Play.Tap("Hint_3/ListName");
        Assert.Equal("動画を視聴して\nヒントを見ますか？", Play.Text("Text"));
        Assert.False(Play.Shown("HintFirst"));

        Play.Tap("ButtonShow");
        Assert.True(Play.Printed(Video));
        Assert.False(Play.Shown("Popup_ShowMovie(Clone)"));
        Assert.Equal("ヒント1", Play.Text("PageName"));
        Assert.Equal("光の空間に入った後", Play.Text("FirstName"));
        Assert.StartsWith("鳥の巣が描かれた本", Play.Text("FirstText"));

        // Part two needs a video of its own: the pop-up opens again and HintLast stays hidden
        // until ButtonShow.
        Play.Tap("ButtonHintLast");
        Assert.True(Play.Shown("Popup_ShowMovie(Clone)"));
        Assert.False(Play.Shown("HintLast"));
        Play.Tap("ButtonShow");
        Assert.Equal("ヒント2", Play.Text("PageName"));
        Assert.StartsWith("魔法のティースプーン", Play.Text("LastText"));

        // Only the row just opened takes the opened sprite; row 2 keeps none.
        Play.Tap("ButtonHintList");
        Assert.Equal("HintListBaseAfter", Row(3).Find("BaseImage").GetComponent<Image>().sprite.name);
        Assert.Null(Row(2).Find("BaseImage").GetComponent<Image>().sprite);
        // Output is cleared first, so the last check proves reopening row 3 plays no video.
        Play.Forget();
        Play.Tap("Hint_3/ListName");
        Assert.True(Play.Shown("HintFirst"));
        Assert.False(Play.Shown("Popup_ShowMovie(Clone)"));
        Assert.False(Play.Printed(Video));

        Play.Tap("ButtonTutorial");
        Assert.True(Play.Shown("Popup_Tutorial1(Clone)"));
        Play.Tap("Popup_Tutorial1(Clone)/ButtonClose");
        Assert.False(Play.Shown("Popup_Tutorial1(Clone)"));
    }

    [Fact]
    public void GameScreenShowsTheFullScreenAdAfterThreeHintVisitsAndAfterThreePauses()
    {
        Play.Continue();
        // The count is 0 before each of the InstCounter visits and 1 only after the loop, so the
        // ad comes with the last visit's Back.
        for (int visit = 1; visit <= GameAdManager.InstCounter; visit++)
        {
            Assert.Equal(0, Ads());
            Play.Tap("HintButton");
            Play.Tap("ButtonBack");
        }
        Assert.Equal(1, Ads());

        // Forget clears the hint visits' ad from the output, so the pause rounds are counted on
        // their own.
        Play.Forget();
        for (int round = 1; round <= GameAdManager.InstCounter; round++)
        {
            Assert.Equal(0, Ads());
            PauseRound();
        }
        Assert.Equal(1, Ads());
        Assert.True(Play.Shown("GameManager"));
    }

    [Fact]
    public void ArrowsNeverLeaveTheTwoPagesAndTheListKeepsItsPage()
    {
        Play.Continue();
        Play.Tap("HintButton");
        // Engine.Tap returns false when nothing answers to the name, so page one has no tappable
        // left arrow; Play.Tap would fail the test there.
        Assert.False(Engine.Tap("ButtonLeft"));
        Assert.True(Play.Shown("Hint_1"));

        Play.Tap("ButtonRight");
        Assert.False(Engine.Tap("ButtonRight"));
        Assert.True(Play.Shown("Hint_8"));
        Assert.True(Play.Shown("ButtonLeft"));

        // With HintOpen_9 set, row 9 opens without a video, and ButtonHintList then goes back to
        // page two, where hint 9 sits.
        UserData.SetFlag("HintOpen_9");
        Play.Tap("Hint_9/ListName");
        Play.Tap("ButtonHintList");
        Assert.True(Play.Shown("Hint_14"));
        Assert.False(Play.Shown("ButtonRight"));

        Play.Tap("ButtonLeft");
        Assert.True(Play.Shown("Hint_1"));
        Assert.False(Play.Shown("Hint_8"));
        Assert.False(Play.Shown("ButtonLeft"));
        Assert.True(Play.Shown("ButtonRight"));
    }

    [Fact]
    public void PartTwoIsReachedOnlyThroughPartOne()
    {
        Play.Continue();
        // A part 2 flag alone does not open the row: its video still opens part 1.
        UserData.SetFlag("LastHintOpen_5");
        Play.Tap("HintButton");
        // No row is open yet, so there is no part-two button to tap.
        Assert.False(Engine.Tap("ButtonHintLast"));

        Play.Tap("Hint_5/ListName");
        Play.Tap("ButtonShow");
        Assert.True(Play.Shown("HintFirst"));
        Assert.False(Play.Shown("HintLast"));
        Assert.True(UserData.GetFlag("HintOpen_5"));

        // After the part-one video, part two opens with no video at all.
        Play.Forget();
        Play.Tap("ButtonHintLast");
        Assert.True(Play.Shown("HintLast"));
        Assert.False(Play.Printed(Video));

        Play.Tap("ButtonHintFirst");
        Assert.True(Play.Shown("HintFirst"));
    }

    [Fact]
    public void EachCounterStartsAgainAfterItsInterstitial()
    {
        Play.Continue();
        // Both counters start one short; with InstCounter at 3 both are 2. One visit reaches 3,
        // shows an ad and resets only showHintCount to 0.
        UserData.SetInt("showHintCount", GameAdManager.InstCounter - 1);
        UserData.SetInt("PausedCount", GameAdManager.InstCounter - 1);
        Play.Tap("HintButton");
        Play.Tap("ButtonBack");
        Assert.Equal(1, Ads());
        Assert.Equal(0, UserData.GetInt("showHintCount"));
        Assert.Equal(GameAdManager.InstCounter - 1, UserData.GetInt("PausedCount"));
        // This visit only brings showHintCount to 1, so the count stays at one ad.
        Play.Tap("HintButton");
        Play.Tap("ButtonBack");
        Assert.Equal(1, Ads());

        // PausedCount was still one short, so one round reaches the threshold, shows the second ad
        // and resets only PausedCount.
        PauseRound();
        Assert.Equal(2, Ads());
        Assert.Equal(0, UserData.GetInt("PausedCount"));
        Assert.Equal(1, UserData.GetInt("showHintCount"));
        PauseRound();
        Assert.Equal(2, Ads());
    }
}
