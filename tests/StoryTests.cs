/*
 * Checks the story scene reached from the title's ButtonStart: paging with ButtonNext and
 * ButtonReturn, the synopsis popup under two locales, and the switch to the ending once GameClear
 * is set. Page reads the Opening object's local x, which tells the tests which page is in front.
 */
using UnityEngine;
using Xunit;

public class StoryTests
{
    private static float Page()
    {
        return GameObject.Find("Opening").transform.localPosition.x;
    }

    [Fact]
    public void NextMovesAPageAndBackReturnsHiddenOnTheFirstPage()
    {
        Play.Boot();
        Play.Tap("ButtonStart");
        Assert.False(Play.Shown("ButtonReturn"));
        Assert.True(Play.Printed("[bgm] manga"));

        // Each page sits 1000 units further left, so two Next taps put Opening at -2000, and two
        // Return taps bring it back to 0, where Return is hidden again.
        Play.Tap("ButtonNext");
        Play.Tap("ButtonNext");
        Assert.Equal(-2000f, Page(), 3);
        Assert.True(Play.Shown("ButtonReturn"));

        Play.Tap("ButtonReturn");
        Play.Tap("ButtonReturn");
        Assert.Equal(0f, Page(), 3);
        Assert.False(Play.Shown("ButtonReturn"));
    }

    [Fact]
    public void SynopsisOpensAndClosesInBothLanguages()
    {
        Play.Boot();
        Play.Tap("ButtonStart");
        Play.Tap("ButtonSynopsis");
        Assert.StartsWith("海賊たちに勘違いをされ", Play.Text("Text"));
        Play.Tap("ButtonClose");
        Assert.False(Play.Shown("Popup_Synopsis(Clone)"));

        // Booting with zh_CN.UTF-8 switches the synopsis from the default Japanese text to the
        // Chinese one.
        Play.Boot("zh_CN.UTF-8");
        Play.Tap("ButtonStart");
        Play.Tap("ButtonSynopsis");
        Assert.StartsWith("好不容易从海贼船上逃出来的白猫", Play.Text("Text"));
    }

    [Fact]
    public void ClearedGameShowsTheEnding()
    {
        Play.Boot();
        // With GameClear set before Start, the scene opens on Ending and hides Opening.
        UserData.SetFlag("GameClear");
        Play.Tap("ButtonStart");

        Assert.True(Play.Shown("Ending"));
        Assert.False(Play.Shown("Opening"));
    }
}
