/*
 * Drives rooms 5 and 6 with Play taps and checks the results through shown objects, spoken lines,
 * sprite names, flags and item slots in UserData. Each test starts from Play.Continue with a room
 * number and either prefilled item slots or flag names, so a later puzzle can be reached without
 * replaying earlier ones. The private helpers turn repeated taps into dial settings: Dials feeds
 * Taps, and Sprite reads back the face a panel ended on.
 */
using UnityEngine;
using Xunit;

public class Room5To6Tests
{
    /// <summary>
    /// Repeats a tap on the same object; a count of zero or less taps nothing.
    /// </summary>
    private static void Taps(string name, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Play.Tap(name);
        }
    }

    /// <summary>
    /// Returns the name of the object's current sprite, or null when it has none; GameObject.Find
    /// returns null for a missing object, so GetComponent then throws a NullReferenceException and
    /// the test fails.
    /// </summary>
    private static string Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name;
    }

    /// <summary>
    /// Taps Panel_1 digits[0] times, Panel_2 digits[1] times and so on, in order, so Dials(3, 2)
    /// taps Panel_1 three times and then Panel_2 twice; a 0 leaves that panel untouched on its
    /// current face.
    /// </summary>
    private static void Dials(params int[] digits)
    {
        for (int i = 0; i < digits.Length; i++)
        {
            Taps("Panel_" + (i + 1), digits[i]);
        }
    }

    [Fact]
    public void RedWaterOpensTheRoseDoorWhoseSpadeGetsTheNeedleFromTheSoldier()
    {
        // Item 15 sits in slot 1, and DoorObject is expected hidden before the rose puzzle is
        // solved.
        Play.Continue(5, items: new[] { 15 });
        Assert.False(Play.Shown("DoorObject"));

        Play.Tap("ItemButton_1");
        // Using slot 1 on Rose3 reddens the roses, swaps Rose9's sprite and empties slot 1 to item
        // 0.
        Play.Tap("Rose3");
        Assert.Equal("バラが赤くなった", Play.Said());
        Assert.Equal("Room5_Rose2", Sprite("Rose9"));
        Assert.Equal(0, UserData.GetItemNumber(1));
        Play.Tap("TextArea");

        // Panel_5 gets no taps here because its rose already starts on the matching face, as the
        // door-rose test below shows; the final tap on Panel_6 completes the match.
        Dials(3, 2, 3, 3, 0, 2);
        Assert.Equal("正解にゃ", Play.Said());
        // The spade stays hidden while the success line is up; only closing the text and then the
        // door view plays the door sound, shows Open and hides the dial panels.
        Assert.False(Play.Shown("DoorSpade"));
        Play.Tap("TextArea");
        Play.Tap("Close");
        Assert.True(Play.Printed("[se] door_open"));
        Assert.True(Play.Shown("Open"));
        Assert.False(Play.Shown("Panel_1"));

        // Taking the spade puts item 16 into slot 1 and removes DoorSpade from the scene.
        Play.Tap("DoorSpade");
        Assert.Equal(16, UserData.GetItemNumber(1));
        Assert.False(Play.Shown("DoorSpade"));
        Play.Tap("ButtonClose");

        // Giving slot 1 to the soldier's Body needs two text taps; the slot then holds 17,
        // SoldierSpade appears and Needle is gone.
        Play.Tap("ItemButton_1");
        Play.Tap("Body");
        Play.Tap("TextArea");
        Play.Tap("TextArea");
        Assert.Equal("時計の長針を手に入れた", Play.Said());
        Assert.Equal(17, UserData.GetItemNumber(1));
        Assert.True(Play.Shown("SoldierSpade"));
        Assert.True(Play.Shown("Face1"));
        Assert.False(Play.Shown("Needle"));
        Play.Tap("ButtonClose");

        // A round trip right to room 6 and back must keep the door Open, and DownButton from room
        // 5 leads to room 2.
        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room6(Clone)"));
        Play.Tap("LeftButton");
        Assert.True(Play.Shown("Room5(Clone)"));
        Assert.True(Play.Shown("Open"));
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Room2(Clone)"));
    }

    [Fact]
    public void Room6LeadsFromDriverAndVaseThroughNeedleKnifeAndTartToTheTurnedScrew()
    {
        // Slots 1 to 3 start with items 14, 17 and 20, and the Knife is hidden until the clock
        // receives its needle.
        Play.Continue(6, items: new[] { 14, 17, 20 });
        Assert.False(Play.Shown("Knife"));
        Play.Tap("LeftCollider");
        // The driver lands in slot 4 as item 11.
        Play.Tap("Driver1");
        Assert.Equal(11, UserData.GetItemNumber(4));
        Assert.True(Play.Shown("Driver2"));
        Play.Tap("ButtonClose");

        // Slot 1 goes through the vase twice, 14 to 13 and then 13 to 15, the same sequence the
        // vase test below checks step by step; the down view then shows WallClock2 and the vase as
        // Vase3.
        Play.Tap("ItemButton_1");
        Play.Tap("Vase");
        Assert.Equal(13, UserData.GetItemNumber(1));
        Play.Tap("ItemButton_1");
        Play.Tap("Vase");
        Assert.Equal(15, UserData.GetItemNumber(1));
        Play.Tap("ButtonClose");
        Play.Tap("DownButton");
        Assert.True(Play.Shown("WallClock2"));
        Assert.True(Play.Shown("Vase3"));

        // Putting slot 2 on ClockCenter mounts the long needle, hides ClockMark and makes the
        // Knife tappable, which turns slot 2 from 17 into 18.
        Play.Tap("ItemButton_2");
        Play.Tap("ClockCenter");
        Assert.True(Play.Shown("ClockLongNeedle"));
        Assert.False(Play.Shown("ClockMark"));
        Play.Tap("Knife");
        Assert.Equal(18, UserData.GetItemNumber(2));
        Play.Tap("ButtonClose");

        Play.Tap("LeftCollider");
        Play.Tap("TableObject");
        Assert.True(Play.Shown("Detail_Tart(Clone)"));
        // Using 18 directly on Tart1 only draws a refusal line; tapping Clock and then three text
        // taps turn slot 2 into 19 and remove Clock.
        Play.Tap("ItemButton_2");
        Play.Tap("Detail_Tart(Clone)/Tart1");
        Assert.Equal("ネコにもマナーってものがあるにゃ", Play.Said());
        Play.Tap("Clock");
        Taps("TextArea", 3);
        Assert.Equal(19, UserData.GetItemNumber(2));
        Assert.False(Play.Shown("Clock"));
        Play.Tap("ButtonClose");
        // Closing the tart detail leaves the tart as Tart3 in the room, and it is still Tart3
        // after moving with DownButton.
        Play.Tap("ButtonBatsu");
        Assert.False(Play.Shown("Detail_Tart(Clone)"));
        Assert.True(Play.Shown("Tart3"));
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Tart3"));

        // ClockCollider appears only after the screw is turned: the first tap with slot 3 inserts
        // ClockScrew, and the second rotates it to -180 degrees on z and shows ClockTears along
        // with the collider that opens the big clock.
        Assert.False(Play.Shown("ClockCollider"));
        Play.Tap("ItemButton_3");
        Play.Tap("ClockScrewHole");
        Assert.True(Play.Shown("ClockScrew"));
        Play.Tap("ClockScrewHole");
        Assert.Equal(-180f, GameObject.Find("ClockScrew").transform.eulerAngles.z, 3);
        Assert.True(Play.Shown("ClockTears"));
        Assert.True(Play.Shown("ClockCollider"));
    }

    [Fact]
    public void BigClockWrapsItsDialsRefusesAWrongTimeAndClearedShowsTheEscapeHole()
    {
        // Seeded with the needle, screw and screw-turn flag names, so ClockCollider can be tapped
        // while the escape hole is still hidden.
        Play.Continue(6, new[] { "UseItemNeedle", "UseItemScrew", "OnClickScrew" });
        Assert.False(Play.Shown("ClockEscapeHole"));
        Play.Tap("ClockCollider");
        // Eleven taps from face 0 land on face 1, and face 5 is reachable below, so the dial
        // cycles 0 to 9 and wraps.
        Dials(11);
        Assert.Equal("DetailBigClock_Number1", Sprite("Panel_1"));
        // A wrong answer draws the miss line and resets the panel to 0, so the next Dials call
        // counts taps from zero again.
        Play.Tap("ButtonOK");
        Assert.Equal("ハズレにゃ", Play.Said());
        Assert.Equal("DetailBigClock_Number0", Sprite("Panel_1"));

        // 1, 1, 4, 5 is accepted; the second ButtonOK closes the success line, reveals
        // ClockEscapeHole and hides both ClockCollider and ClockTears.
        Dials(1, 1, 4, 5);
        Play.Tap("ButtonOK");
        Assert.Equal("正解にゃ", Play.Said());
        Play.Tap("ButtonOK");
        Assert.True(Play.Shown("ClockEscapeHole"));
        Assert.False(Play.Shown("ClockCollider"));
        Assert.False(Play.Shown("ClockTears"));
    }

    [Fact]
    public void EscapeHoleEndsTheStoryAndTheClearScreenOpensItsPages()
    {
        // Seeded with the big clock already cleared, so the escape hole can be tapped at once and
        // sets GameClear.
        Play.Continue(6, new[] { "UseItemNeedle", "R10BigClockQuestClear" });
        Play.Tap("ClockEscapeHole");
        Assert.True(UserData.GetFlag("GameClear"));
        Assert.True(Play.Shown("Ending"));
        // The ending needs two ButtonNext taps before ClearManager appears; reaching it logs the
        // Clear analytics event, and the newest banner line must be the hidden one.
        Play.Tap("ButtonNext");
        Assert.False(Play.Shown("ClearManager"));
        Play.Tap("ButtonNext");
        Assert.True(Play.Shown("ClearManager"));
        Assert.True(Play.Printed("[analytics] Clear"));
        Assert.Equal("[ad] banner hidden", Engine.Output.FindLast(l => l.StartsWith("[ad] banner")));

        Play.Forget();
        // Review logs its own analytics event before opening the store URL; OtherApp and Banner
        // open the same URLs as on the title screen, and ButtonTop returns to the title.
        Play.Tap("ButtonReview");
        Assert.True(Play.Printed("[analytics] OnClickButtonReview"));
        Assert.True(Play.Printed("[url] " + URL.GetStoreURL()));
        Play.Forget();
        Play.Tap("ButtonOtherApp");
        Assert.True(Play.Printed("[url] " + URL.OtherAppURL()));
        Play.Tap("ButtonBanner");
        Assert.True(Play.Printed("[analytics] OnClickBanner"));
        Assert.True(Play.Printed("[url] " + URL.HelpTheCat1URL()));
        Play.Tap("ButtonTop");
        Assert.True(Play.Shown("TitleManager"));
    }

    [Fact]
    public void BigClockTakesEitherTimeButNotAMixOfThem()
    {
        // 2, 1, 4, 5 is refused and resets Panel_4 to 0, while 2, 3, 4, 5 is accepted and sets
        // R10BigClockQuestClear; a further tap on Panel_4 after the clear leaves it on 5, so the
        // dials freeze once solved.
        Play.Continue(6, new[] { "OnClickScrew" });
        Play.Tap("ClockCollider");
        Dials(2, 1, 4, 5);
        Play.Tap("ButtonOK");
        Assert.Equal("ハズレにゃ", Play.Said());
        Assert.Equal("DetailBigClock_Number0", Sprite("Panel_4"));

        Dials(2, 3, 4, 5);
        Play.Tap("ButtonOK");
        Assert.True(UserData.GetFlag("R10BigClockQuestClear"));
        Play.Tap("Panel_4");
        Assert.Equal("DetailBigClock_Number5", Sprite("Panel_4"));
    }

    [Fact]
    public void DoorRosesCycleOneToFourAndOpenAtTheTapThatMatches()
    {
        // Each tap moves a door rose one face along 1, 2, 3, 4 and back to 1. Panel_5 starts on
        // face 1, so three taps leave it on 4 with no flag and no line; the fourth tap wraps it to
        // 1, and the check runs on that same tap.
        Play.Continue(5, new[] { "UseItemJugInRedWater" });
        Dials(3, 2, 3, 3, 3, 2);
        Assert.Equal("Room5_DoorRose4", Sprite("Panel_5"));
        Assert.False(UserData.GetFlag("R5RoseQuestClear"));
        Assert.Null(Play.Said());

        Play.Tap("Panel_5");
        Assert.Equal("Room5_DoorRose1", Sprite("Panel_5"));
        Assert.Equal("正解にゃ", Play.Said());
        // One more tap is expected to bring out DoorSpade and remove Close, without the TextArea
        // and Close taps the first test used.
        Play.Tap("Panel_5");
        Assert.True(Play.Shown("DoorSpade"));
        Assert.False(Play.Shown("Close"));
    }

    [Fact]
    public void VaseTakesTheWaterJugFirstAndThenOnlyTheEmptyJug()
    {
        // Item 11 in slot 1 does nothing at the vase: no line and no water.
        Play.Continue(6, items: new[] { 11, 14 });
        Play.Tap("LeftCollider");
        Play.Tap("ItemButton_1");
        Play.Tap("Vase");
        Assert.Null(Play.Said());
        Assert.False(Play.Shown("VaseWater"));

        // Item 14 fills the vase: slot 2 becomes 13 with a line but no get-item popup, and
        // VaseWater appears.
        Play.Tap("ItemButton_2");
        Play.Tap("Vase");
        Assert.Equal("水が無くなった", Play.Said());
        Assert.False(Play.Shown("Popup_GetItem(Clone)"));
        Assert.Equal(13, UserData.GetItemNumber(2));
        Assert.True(Play.Shown("VaseWater"));
        Play.Tap("TextArea");

        // Tapping the vase with no item selected says nothing; only item 13 takes the red liquid,
        // becoming 15 with the get-item popup.
        Play.Tap("Vase");
        Assert.Null(Play.Said());
        Play.Tap("ItemButton_2");
        Play.Tap("Vase");
        Assert.Equal("赤い液体をくんだ", Play.Said());
        Assert.True(Play.Shown("Popup_GetItem(Clone)"));
        Assert.Equal(15, UserData.GetItemNumber(2));
        Play.Tap("ButtonClose");
        // After leaving, the room shows Vase3, and on return VaseWater is gone.
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Vase3"));
        Play.Tap("LeftCollider");
        Assert.False(Play.Shown("VaseWater"));
    }

    [Fact]
    public void SoldierAsksForRedRosesThenHisSpadeThenSendsYouOn()
    {
        // The soldier's line depends on the flags set between taps: without UseItemJugInRedWater
        // he asks for red roses, with it but without GetItemNeedle he asks for his spade, and with
        // both he sends the player on. Slot 1 keeps 16 throughout, and Needle is shown at the end.
        Play.Continue(5, items: new[] { 16, 11 });
        Play.Tap("ItemButton_2");
        Play.Tap("Body");
        Assert.Equal("白いバラを赤いバラにしてほしいぞ", Play.Said());
        UserData.SetFlag("UseItemJugInRedWater");
        Play.Tap("Body");
        Assert.Equal("私の槍はどこにいったのだろうか？", Play.Said());
        UserData.SetFlag("GetItemNeedle");
        Play.Tap("Body");
        Assert.Equal("早く行きなさい", Play.Said());
        Assert.Equal(16, UserData.GetItemNumber(1));
        Assert.True(Play.Shown("Needle"));
    }
}
