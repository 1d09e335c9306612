/*
 * Tests that play rooms 2 to 4: each test boots with Play.Continue at a room, with chosen flags
 * and items, taps colliders, buttons and item slots by name, then checks the bag, the spoken line,
 * printed sound lines and what the screen in front shows. OnScreen picks the front layer, Detail2,
 * then Detail, then Room, as the first with any children, and searches only its active objects, so
 * a check sees just the view the player faces. Play.Tap always runs three seconds, so tests that
 * watch an animation midway tap with Engine.Tap and run the engine in shorter slices.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Room2To4Tests
{
    /// <summary>
    /// Reads slots 1 to 6 and drops zeros, keeping slot order; slots holding 6, 0, 8 give {6, 8}.
    /// </summary>
    private static int[] Bag()
    {
        return Enumerable.Range(1, 6).Select(UserData.GetItemNumber).Where(i => i != 0).ToArray();
    }

    /// <summary>
    /// Depth-first over active children only: an inactive child is skipped with everything below
    /// it, and the first match in child order wins.
    /// </summary>
    private static GameObject Below(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            GameObject found = !child.gameObject.activeSelf ? null : child.name == name ? child.gameObject : Below(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    // The object of that name on the screen in front: the pop-up close-up, else the close-up, else
    // the room.
    private static GameObject OnScreen(string name)
    {
        // A pop-up close-up makes Detail2 the front even while Detail still holds the close-up
        // under it; with all three layers empty, First throws.
        Transform screen = new[] { "Detail2", "Detail", "Room" }.Select(l => GameObject.Find(l).transform).First(l => l.childCount > 0);
        return Below(screen, name);
    }

    private static bool Seen(string name)
    {
        return OnScreen(name) != null;
    }

    /// <summary>
    /// Throws when the object is not seen, which fails the test at that point.
    /// </summary>
    private static SpriteRenderer Renderer(string name)
    {
        return OnScreen(name).GetComponent<SpriteRenderer>();
    }

    private static bool Animating()
    {
        return GameObject.Find("GameManager").GetComponent<GameManager>().isAnimation;
    }

    [Fact]
    public void OpenDoorOfRoom1LeadsToRoom2WhoseArrowsLeadToRooms3And4()
    {
        // With those two flags the room 1 door can be opened; going through it sets stage 2 and
        // prints the analytics line.
        Play.Continue(1, new[] { "GetItemHandle", "UseItemKey" });
        Play.Tap("DoorOpen");
        Assert.True(Play.Shown("Room2(Clone)"));
        Assert.Equal(2, UserData.GetInt("nowStageNumber"));
        Assert.True(Play.Printed("[analytics] Room2"));

        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room3(Clone)"));
        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room4(Clone)"));
        Play.Taps("LeftButton", "LeftButton");
        Assert.True(Play.Shown("Room2(Clone)"));
    }

    [Fact]
    public void LeftBookLightsTheMatchAndTakesThePaint()
    {
        Play.Continue(2, items: new[] { 5, 8 });
        // The item in slot 1 used on the book becomes item 6 in the same slot, so the bag reads
        // {6, 8}.
        Play.Taps("LeftCollider", "ItemButton_1", "BookMatch");
        Assert.Equal(new[] { 6, 8 }, Bag());
        Assert.Equal("マッチに火が着きました", Play.Said());

        // TextArea first closes the line; item 8 is then used up, and the page gives way to the
        // paint.
        Play.Taps("TextArea", "ItemButton_2", "BookLeftPage");
        Assert.Equal(new[] { 6 }, Bag());
        Assert.True(Play.Printed("[se] splash"));
        Assert.True(Seen("BookLeftPaint"));
        Assert.False(Seen("BookLeftPage"));

        Play.Tap("DownButton");
        Assert.True(Seen("LeftPaint"));
    }

    [Fact]
    public void PondDrawsWaterWithTheJugAndTheClockShowsTheScrew()
    {
        Play.Continue(2, items: new[] { 13, 19 });
        // The pond is a pop-up over the left close-up; item 13 turns into 14 in place.
        Play.Taps("LeftCollider", "PondCollider", "ItemButton_1", "WaterCollider");
        Assert.Equal(new[] { 14, 19 }, Bag());
        Assert.Equal("水を汲んだ", Play.Said());

        // Item 19 stays in the bag; the water collider goes and the clock and a fully opaque screw
        // show, alpha checked to three places.
        Play.Taps("TextArea", "ItemButton_2", "WaterCollider");
        Assert.Equal("これで見えるかにゃ？？", Play.Said());
        Assert.True(Seen("Clock"));
        Assert.False(Seen("WaterCollider"));
        Assert.Equal(1f, Renderer("Screw").color.a, 3);

        Play.Tap("Screw");
        Assert.Equal(new[] { 14, 19, 20 }, Bag());
        Assert.False(Seen("Screw"));
    }

    [Fact]
    public void RightBookDropsTheEggThenGivesTheSpoonAndTheShelfBookMakesTheDoorToRoom5()
    {
        Play.Continue(2, items: new[] { 10 });
        Play.Tap("RightCollider");
        // Engine.Tap and short runs let the fall be watched: at 0.5 s the egg shows, the animation
        // flag is on and DownButton is hidden; by 3 s the sound is printed and the egg is gone.
        Assert.True(Engine.Tap("BookNest1"));
        Engine.Run(0.5f);
        Assert.True(Seen("Egg"));
        Assert.True(Animating());
        Assert.False(Play.Shown("DownButton"));
        Engine.Run(2.5f);
        Assert.True(Play.Printed("[se] Fall"));
        Assert.False(Seen("Egg"));
        Assert.False(Animating());

        Play.Taps("Spoon", "TextArea");
        Assert.Equal(new[] { 10, 4 }, Bag());
        Assert.False(Seen("Spoon"));

        // Item 10 used on the shelf book is gone and leaves only the spoon, item 4.
        Play.Taps("ItemButton_1", "BookRightShelf");
        Assert.Equal(new[] { 4 }, Bag());
        Assert.True(Play.Printed("[se] flash"));
        Assert.False(Seen("BookRightShelf"));
        Assert.Equal(1f, Renderer("BookRightDoor").color.a, 3);

        // The room view carries the close-up's changes; the door tapped in the close-up leads to
        // room 5.
        Play.Tap("DownButton");
        Assert.True(Seen("RightDoor"));
        Assert.True(Seen("EggDrop"));
        Play.Taps("RightCollider", "BookRightDoor");
        Assert.True(Play.Shown("Room5(Clone)"));
    }

    [Fact]
    public void PictureBoxOpensWithTheDriverAndGivesTheMilk()
    {
        Play.Continue(3, items: new[] { 11 });
        // Before the screw is out, the lid tap shows no milk.
        Play.Taps("PictureBoxObject", "Lid");
        Assert.False(Seen("Milk"));

        // The driver, item 11, is used up, and the milk adds item 12.
        Play.Taps("ItemButton_1", "LidScrew", "Lid", "Milk");
        Assert.True(Play.Printed("[se] driver"));
        Assert.Equal(new[] { 12 }, Bag());
        Assert.Equal("ミルクピッチャーを手に入れた", Play.Said());

        Play.Taps("TextArea", "ButtonBatsu");
        Assert.True(Seen("PictureBox4"));
        Assert.False(Seen("PictureBox1"));
    }

    [Fact]
    public void PictureCardFlipsAfterASecondAndItsButtonsInOrderGiveThePaint()
    {
        Play.Continue(3, items: new[] { 7 });
        Play.Taps("PictureCardObject", "ItemButton_1");
        // ButtonBatsu during the flip does not close the close-up: one second later it is still
        // open, with buttons shown and the card back gone.
        Assert.True(Engine.Tap("CardCollider"));
        Engine.Run(0.5f);
        Assert.True(Seen("Card3Back"));
        Assert.False(Seen("ButtonObject"));
        Assert.True(Engine.Tap("ButtonBatsu"));
        Engine.Run(1f);
        Assert.True(Play.Shown("Detail_PictureCard(Clone)"));
        Assert.True(Seen("ButtonObject"));
        Assert.False(Seen("CardBackObject"));

        // A pressed button turns red; 4, 2, 1, 3 is the order that solves it.
        Play.Tap("Button4");
        Assert.Equal("DetailPictureCard_ButtonRed", Renderer("Button4").sprite.name);
        Play.Taps("Button2", "Button1", "Button3");
        Assert.Equal("正解にゃ", Play.Said());
        Assert.False(Seen("PictureClose"));
        Play.Taps("Paint", "TextArea", "ButtonBatsu");
        Assert.Equal(new[] { 8 }, Bag());
        Assert.True(Seen("PictureCard4"));
    }

    [Fact]
    public void PictureDiceTakesTheDiceAndFaces4132GiveTheBook()
    {
        Play.Continue(3, items: new[] { 9 });
        Play.Taps("PictureDiceObject", "ItemButton_1", "DiceHole");
        Assert.True(Seen("Dice4"));
        Assert.True(Seen("ButtonOK"));
        Assert.Empty(Bag());

        // Each tap moves a die one face on from 1: three taps bring Dice1 to 4, two bring Dice3 to
        // 3, one brings Dice4 to 2, and Dice2 stays at 1, giving 4132.
        Play.Taps("Dice1", "Dice1", "Dice1", "Dice3", "Dice3", "Dice4");
        Assert.Equal("DetailPictureDice_Dice4", Renderer("Dice1").sprite.name);
        Play.Tap("ButtonOK");
        Assert.Equal("正解にゃ", Play.Said());
        // The check does not redraw the close-up; the controller's OK redraws it once cleared.
        Play.Tap("ButtonOK");
        Assert.False(Seen("DiceObject"));

        Play.Taps("Book", "TextArea", "ButtonBatsu");
        Assert.Equal(new[] { 10 }, Bag());
        Assert.True(Seen("PictureDice4"));
    }

    [Fact]
    public void FlowerSpeaksItsFourLines()
    {
        Play.Continue(3);
        // TextArea steps through the four lines; after the fourth the text area closes and Said
        // gives null.
        Play.Tap("Flower");
        Assert.Equal("お茶会には紅茶がありませんと", Play.Said());
        Play.Taps("TextArea", "TextArea", "TextArea");
        Assert.Equal("そう、魔法のティースプーンを使ってね", Play.Said());
        Play.Tap("TextArea");
        Assert.Null(Play.Said());
    }

    [Fact]
    public void FireLightsTheLampAndFadesTheCharactersIn()
    {
        Play.Continue(4, items: new[] { 6 });
        // With no item chosen, the unlit lamp only speaks.
        Play.Tap("Lamp1");
        Assert.Equal("ランプには火が灯っていないようだ", Play.Said());

        Play.Tap("ItemButton_1");
        // At 0.76 s the fade is midway, with HatBoy's alpha between 0.4 and 0.6; by 3 s it has
        // ended, the lit lamp and cup are opaque and item 6 is used.
        Assert.True(Engine.Tap("Lamp1"));
        Engine.Run(0.76f);
        Assert.True(Animating());
        Assert.InRange(Renderer("HatBoy").color.a, 0.4f, 0.6f);
        Engine.Run(2.24f);
        Assert.False(Animating());
        Assert.False(Seen("Lamp1"));
        Assert.Equal(1f, Renderer("Lamp2").color.a, 3);
        Assert.Equal(1f, Renderer("RabbitCup1").color.a, 3);
        Assert.Empty(Bag());
    }

    [Fact]
    public void HatBoysChainGivesTheCardAndMilkOnTheRabbitChangesTheTable()
    {
        // With UseItemFire preset, HatBoy's chain adds item 7 after the milk, 12.
        Play.Continue(4, new[] { "UseItemFire" }, new[] { 12 });
        Play.Taps("HatBoy", "TextArea");
        Assert.Equal(new[] { 12, 7 }, Bag());
        Assert.False(Seen("Card"));

        // Milk on the rabbit is used up and swaps the table's before and after objects.
        Play.Taps("TextArea", "ItemButton_1", "Rabbit");
        Assert.Equal(new[] { 7 }, Bag());
        Assert.True(Seen("RabbitCup2"));
        Assert.True(Seen("Smoke1"));
        Assert.True(Seen("TableAfterObject"));
        Assert.False(Seen("TableBeforeObject"));

        Play.Taps("TextArea", "TextArea", "TextArea", "Table");
        Assert.True(Seen("TableAfterObject"));
    }

    [Fact]
    public void ItemPopupClosedByItsButtonLetsTheNextChainRunThrough()
    {
        Play.Continue(4, new[] { "UseItemFire" }, new[] { 12 });
        // Closing the item pop-up with its own button instead of TextArea still lets the rabbit's
        // chain run all its lines.
        Play.Taps("HatBoy", "TextArea", "ButtonClose", "ItemButton_1", "Rabbit");
        Assert.Equal("まっ、これでも飲むにゃ", Play.Said());
        Play.Tap("TextArea");
        Assert.Equal("ありがとうニャリス", Play.Said());
        Play.Taps("TextArea", "TextArea");
        Assert.Null(Play.Said());
    }

    [Fact]
    public void TableWithTheSpoonPlaysTheMouseWhoseChainHandsOverTheMatch()
    {
        Play.Continue(4, items: new[] { 4 });
        // Panel_2 tapped three times and Panel_3 twice solve the table; the last tap uses
        // Engine.Tap so the mouse animation can be caught at 0.5 s, before the match appears.
        Play.Taps("Table", "ItemButton_1", "Panel_2", "Panel_2", "Panel_2", "Panel_3");
        Assert.True(Engine.Tap("Panel_3"));
        Engine.Run(0.5f);
        Assert.Equal("正解にゃ", Play.Said());
        Assert.Empty(Bag());
        Assert.True(Seen("MouseBody"));
        Assert.False(Seen("MouseHand"));
        Assert.True(Animating());
        Engine.Run(2.5f);
        Assert.True(Seen("Match"));
        Assert.False(Animating());

        // The mouse's chain hands over item 5 and the match leaves the close-up.
        Play.Taps("TextArea", "MouseBody", "TextArea", "TextArea");
        Assert.Equal(new[] { 5 }, Bag());
        Assert.False(Seen("Match"));

        Play.Taps("TextArea", "ButtonBatsu");
        Assert.Equal("Room4_Rose4", Renderer("Rose").sprite.name);
        Assert.Equal("Room4_TeaCup3", Renderer("TeaCup").sprite.name);
    }

    [Fact]
    public void SugarPotOpensOnlyWithItsLidLiftedAndGivesTheDice()
    {
        Play.Continue(4);
        // With the lid on, the pot opens no close-up.
        Play.Taps("Table", "SugerPot");
        Assert.False(Play.Shown("Detail_SugerPot(Clone)"));

        Play.Taps("SugerPotLid", "SugerPot", "Dice");
        Assert.Equal(new[] { 9 }, Bag());
        Assert.Equal("サイコロが紛れていた", Play.Said());
        Assert.False(Seen("Dice"));
    }

    [Fact]
    public void CrystalsChainEndsWithTheCatGoneAndTheJugIsTaken()
    {
        Play.Continue(4, new[] { "UseItemMilk" });
        Play.Taps("Table", "Crystal2", "TextArea", "TextArea", "TextArea", "TextArea");
        Assert.True(Seen("Crystal1"));
        Assert.False(Seen("Crystal2"));

        Play.Taps("TextArea", "Jug");
        Assert.Equal(new[] { 13 }, Bag());
        Assert.False(Seen("Jug"));
    }

    [Fact]
    public void PictureCardFailsOnAWrongOrderOrASecondPressOfOneButtonAndStartsOver()
    {
        // The preset flags put the card already flipped, so the buttons are there at once.
        Play.Continue(3, new[] { "UseItemCard2", "CardFlipOver2" });
        Play.Tap("PictureCardObject");
        Play.Taps("Button1", "Button2", "Button3", "Button4");
        Assert.Equal("ハズレにゃ", Play.Said());

        // A second press of Button4 counts as wrong even though the next presses follow the right
        // order.
        Play.Taps("TextArea", "Button4", "Button4", "Button2", "Button1");
        Assert.Equal("ハズレにゃ", Play.Said());

        Play.Taps("TextArea", "Button4", "Button2", "Button1", "Button3");
        Assert.True(UserData.GetFlag("R3PictureCardQuestClear"));
    }

    [Fact]
    public void DiceWrongAnswerSaysSoAndSetsEveryDiceBackToOne()
    {
        Play.Continue(3, new[] { "UseItemDice" });
        // One changed die then OK is wrong, and every die goes back to face 1.
        Play.Taps("PictureDiceObject", "Dice1", "Dice4", "ButtonOK");
        Assert.Equal("ハズレにゃ", Play.Said());
        Assert.All(new[] { "Dice1", "Dice2", "Dice3", "Dice4" },
            dice => Assert.Equal("DetailPictureDice_Dice1", Renderer(dice).sprite.name));
        Assert.False(UserData.GetFlag("R3DiceQuestClear"));
    }

    [Fact]
    public void TablePanelsTurnOnlyWithTheSpoonAndAWrongSetStaysAsItIs()
    {
        Play.Continue(4, items: new[] { 4 });
        // Without the spoon a panel stays at Cake1; with it one tap turns it to Cake2, while one
        // turned panel brings no mouse and the spoon stays.
        Play.Taps("Table", "Panel_1");
        Assert.Equal("DetailTable_Cake1", Renderer("Panel_1").sprite.name);

        Play.Taps("ItemButton_1", "Panel_1");
        Assert.Equal("DetailTable_Cake2", Renderer("Panel_1").sprite.name);
        Assert.False(Seen("MouseBody"));
        Assert.Equal(new[] { 4 }, Bag());
    }

    [Fact]
    public void ReopenedCloseUpsKeepTheirStageWithoutReplayingTheirAnimation()
    {
        Play.Continue(2);
        // Reopening the right close-up after the fall shows the spoon with no egg and no new fall
        // sound over three seconds.
        Play.Taps("RightCollider", "BookNest1", "DownButton", "RightCollider");
        Play.Forget();
        Engine.Run(3f);
        Assert.True(Seen("Spoon"));
        Assert.False(Seen("Egg"));
        Assert.False(Play.Printed("[se] Fall"));

        // Continue reboots, so each room starts from a fresh save; a half-done card and box show
        // stage 2, and the card reopens with its buttons rather than its collider.
        Play.Continue(3, items: new[] { 7, 11 });
        Play.Taps("PictureCardObject", "ItemButton_1", "CardCollider", "ButtonBatsu");
        Assert.True(Seen("PictureCard2"));
        Play.Taps("PictureBoxObject", "ItemButton_2", "LidScrew", "ButtonBatsu");
        Assert.True(Seen("PictureBox2"));
        Play.Taps("PictureCardObject");
        Assert.True(Seen("ButtonObject"));
        Assert.False(Seen("CardCollider"));

        // With the table solved in advance, the close-up opens at the mouse's hand with no
        // animation and the panel at its solved sprite.
        Play.Continue(4, new[] { "R4TableQuestClear" });
        Play.Tap("Table");
        Assert.True(Seen("MouseHand"));
        Assert.False(Animating());
        Assert.Equal("DetailTable_Rose4", Renderer("Panel_2").sprite.name);
    }

    [Fact]
    public void PopUpCloseUpsCloseBackToTheCloseUpUnderThem()
    {
        Play.Continue(2);
        // Closing a pop-up close-up returns to the close-up below it, and Down from there returns
        // to the room.
        Play.Taps("LeftCollider", "PondCollider", "ButtonBatsu");
        Assert.True(Play.Shown("Detail_LeftR2(Clone)"));
        Assert.False(Play.Shown("Detail_Pond(Clone)"));
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Room2(Clone)"));
        Assert.False(Play.Shown("Detail_LeftR2(Clone)"));

        Play.Continue(4);
        Play.Taps("Table", "SugerPotLid", "SugerPot", "DownButton");
        Assert.True(Play.Shown("Detail_Table(Clone)"));
        Assert.False(Play.Shown("Detail_SugerPot(Clone)"));
    }
}
