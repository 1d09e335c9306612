/*
 * Exercises the title screen across boots: Play.Boot restarts the game, and passing wipeSave:
 * false keeps UserData, so settings, flags and the play count carry over. The tests check the
 * start and continue paths against the GameStart flag, the sound switch, the link buttons, and the
 * continue and review popups with their language. Results are read from shown objects, UserData
 * and the log lines in Engine.Output.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void BootOpensTheTitleWithItsMusicAndNoBanner()
    {
        Play.Boot();

        Assert.True(Play.Shown("TitleManager"));
        Assert.True(Play.Printed("[bgm] Title"));
        // FindLast picks the newest banner line, so only the banner's final state is checked; the
        // first boot makes the play count 1.
        Assert.Equal("[ad] banner hidden", Engine.Output.FindLast(l => l.StartsWith("[ad] banner")));
        Assert.Equal(1, UserData.GetPlayCount());
    }

    [Fact]
    public void StartWithNoSaveOpensTheStoryAndWithASaveAsksFirst()
    {
        // Without GameStart, Start goes straight to the story; with it, the continue popup opens
        // over the title.
        Play.Boot();
        Play.Tap("ButtonStart");
        Assert.True(Play.Shown("MangaSceneManager"));

        Play.Boot();
        UserData.SetFlag("GameStart");
        Play.Tap("ButtonStart");
        Assert.True(Play.Shown("Popup_Continue(Clone)"));
        Assert.True(Play.Shown("TitleManager"));
    }

    [Fact]
    public void ContinueWithNoSaveOpensTheStory()
    {
        Play.Boot();
        Play.Tap("ButtonContinue");

        Assert.True(Play.Shown("MangaSceneManager"));
    }

    [Fact]
    public void SoundSwitchTurnsSoundOffAndOnAndIsRememberedAfterARestart()
    {
        // Sound off persists across a non-wiping boot: the title music is not played and button
        // taps log no [se] lines until the switch turns sound back on, which restarts the title
        // music.
        Play.Boot();
        Play.Tap("SoundSwitch");
        Assert.True(Play.Shown("SoundOFF"));
        Assert.False(Play.Shown("SoundON"));

        Play.Boot(wipeSave: false);
        Assert.True(Play.Shown("SoundOFF"));
        Assert.False(Play.Printed("[bgm] Title"));
        Play.Tap("ButtonOtherApp");
        Assert.DoesNotContain(Engine.Output, l => l.StartsWith("[se]"));

        Play.Tap("SoundSwitch");
        Assert.True(Play.Shown("SoundON"));
        Assert.True(Play.Printed("[bgm] Title"));
    }

    [Fact]
    public void OtherAppsBannerAndPrivacyPolicyOpenTheirPages()
    {
        Play.Boot();
        Play.Tap("ButtonOtherApp");
        Play.Tap("ButtonBanner");
        Play.Tap("ButtonPrivacyPolicy");

        // One tap on each button is enough: OtherApp also logs an analytics event, and each button
        // opens its own URL.
        Assert.True(Play.Printed("[analytics] OnClickOtherApp"));
        Assert.True(Play.Printed("[url] " + URL.OtherAppURL()));
        Assert.True(Play.Printed("[url] " + URL.HelpTheCat1URL()));
        Assert.True(Play.Printed("[url] " + URL.PrivacyPolicyURL()));
    }

    [Fact]
    public void ContinuePopupYesWipesTheSaveAndNoClosesIt()
    {
        // No closes the popup and stays on the title; Yes clears GameStart and opens the story.
        Play.Boot();
        UserData.SetFlag("GameStart");
        Play.Tap("ButtonStart");
        Play.Tap("ButtonNo");
        Assert.False(Play.Shown("Popup_Continue(Clone)"));
        Assert.True(Play.Shown("TitleManager"));

        Play.Tap("ButtonStart");
        Play.Tap("ButtonYes");
        Assert.True(Play.Shown("MangaSceneManager"));
        Assert.False(UserData.GetFlag("GameStart"));
    }

    [Fact]
    public void ContinuePopupSpeaksJapaneseOnlyUnderAJapaneseLang()
    {
        // The default boot gives the Japanese popup text, while under en_US.UTF-8 the expected
        // text is the Chinese one.
        Play.Boot();
        UserData.SetFlag("GameStart");
        Play.Tap("ButtonStart");
        Assert.StartsWith("途中までの保存データがあります。", Play.Text("Text"));

        Play.Boot("en_US.UTF-8");
        UserData.SetFlag("GameStart");
        Play.Tap("ButtonStart");
        Assert.Equal("重新开始的话，之前玩的存档就没了哦?", Play.Text("Text"));
    }

    [Fact]
    public void ReviewPopupOpensTheStoreAndCloses()
    {
        Play.Boot();
        Play.Tap("ButtonReview");
        Assert.True(Play.Shown("Popup_Review(Clone)"));
        // The popup's own ButtonReview is tapped by path, because the title has a button with the
        // same name; it opens the store URL and closes the popup.
        Play.Tap("Popup_Review(Clone)/ButtonReview");

        Assert.True(Play.Printed("[url] " + URL.GetStoreURL()));
        Assert.False(Play.Shown("Popup_Review(Clone)"));
    }

    [Fact]
    public void ReviewPopupLaterClosesItAndNotShowKeepsItClosed()
    {
        Play.Boot();
        Play.Tap("ButtonReview");
        // Later only closes the popup; NotShow is kept in UserData, so after a non-wiping boot
        // ButtonReview no longer opens it.
        Play.Tap("ButtonLater");
        Assert.False(Play.Shown("Popup_Review(Clone)"));

        Play.Tap("ButtonReview");
        Play.Tap("ButtonNotShow");
        Play.Boot(wipeSave: false);
        Play.Tap("ButtonReview");
        Assert.False(Play.Shown("Popup_Review(Clone)"));
    }

    [Fact]
    public void PlayCountRisesOnEveryTitleVisit()
    {
        // Each boot counts once, so a second boot that keeps the save brings the play count to 2.
        Play.Boot();
        Play.Tap("ButtonStart");
        Play.Boot(wipeSave: false);

        Assert.Equal(2, UserData.GetPlayCount());
    }
}
