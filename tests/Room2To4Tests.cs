using System.Linq;
using UnityEngine;
using Xunit;

public class Room2To4Tests
{
    // Continues a save at stage 1 (room 1) or 2 (room 2) with these flags and these items in the
    // bag from slot 1, then walks right to the room asked for.
    private static void Open(int room, string[] flags, params int[] items)
    {
        Play.Boot();
        foreach (string flag in new[] { "GameStart", "TutorialFinish" }.Concat(flags))
        {
            UserData.SetFlag(flag);
        }
        UserData.SetInt("nowStageNumber", room == 1 ? 1 : 2);
        for (int i = 0; i < items.Length; i++)
        {
            UserData.SetItemNumber(i + 1, items[i]);
        }
        UserData.SetInt("ItemCount", items.Length);
        Play.Tap("ButtonContinue");
        for (int n = 2; n < room; n++)
        {
            Play.Tap("RightButton");
        }
    }

    private static readonly string[] None = new string[0];

    private static void Taps(params string[] names)
    {
        foreach (string name in names)
        {
            Play.Tap(name);
        }
    }

    private static int[] Bag()
    {
        return Enumerable.Range(1, 6).Select(UserData.GetItemNumber).Where(i => i != 0).ToArray();
    }

    private static string Said()
    {
        return Play.Shown("TextArea") ? Play.Text(Play.Shown("IconText") ? "IText" : "NText") : null;
    }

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
        Transform screen = new[] { "Detail2", "Detail", "Room" }.Select(l => GameObject.Find(l).transform).First(l => l.childCount > 0);
        return Below(screen, name);
    }

    private static bool Seen(string name)
    {
        return OnScreen(name) != null;
    }

    private static SpriteRenderer Renderer(string name)
    {
        return OnScreen(name).GetComponent<SpriteRenderer>();
    }

    private static bool Animating()
    {
        return GameObject.Find("GameManager").GetComponent<GameManager>().isAnimation;
    }

    [Fact]
    public void OpenDoorOfRoom1LeadsToRoom2WhoseArrowLeadsToRoom3()
    {
        Open(1, new[] { "GetItemHandle", "UseItemKey" });
        Play.Tap("DoorOpen");
        Assert.True(Play.Shown("Room2(Clone)"));
        Assert.Equal(2, UserData.GetInt("nowStageNumber"));
        Assert.True(Play.Printed("[analytics] Room2"));

        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room3(Clone)"));
        Play.Tap("LeftButton");
        Assert.True(Play.Shown("Room2(Clone)"));
    }

    [Fact]
    public void LeftBookLightsTheMatchAndTakesThePaint()
    {
        Open(2, None, 5, 8);
        Taps("LeftCollider", "ItemButton_1", "BookMatch");
        Assert.Equal(new[] { 6, 8 }, Bag());
        Assert.Equal("マッチに火が着きました", Said());

        Taps("TextArea", "ItemButton_2", "BookLeftPage");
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
        Open(2, None, 13, 19);
        Taps("LeftCollider", "PondCollider", "ItemButton_1", "WaterCollider");
        Assert.Equal(new[] { 14, 19 }, Bag());
        Assert.Equal("水を汲んだ", Said());

        Taps("TextArea", "ItemButton_2", "WaterCollider");
        Assert.Equal("これで見えるかにゃ？？", Said());
        Assert.True(Seen("Clock"));
        Assert.False(Seen("WaterCollider"));
        Assert.Equal(1f, Renderer("Screw").color.a, 3);

        Play.Tap("Screw");
        Assert.Equal(new[] { 14, 19, 20 }, Bag());
        Assert.False(Seen("Screw"));
    }

    [Fact]
    public void RightBookDropsTheEggThenGivesTheSpoonAndTheShelfBookMakesTheDoor()
    {
        Open(2, None, 10);
        Play.Tap("RightCollider");
        Assert.True(Engine.Tap("BookNest1"));
        Engine.Run(0.5f);
        Assert.True(Seen("Egg"));
        Assert.True(Animating());
        Assert.False(Play.Shown("DownButton"));
        Engine.Run(2.5f);
        Assert.True(Play.Printed("[se] Fall"));
        Assert.False(Seen("Egg"));
        Assert.False(Animating());

        Taps("Spoon", "TextArea");
        Assert.Equal(new[] { 10, 4 }, Bag());
        Assert.False(Seen("Spoon"));

        Taps("ItemButton_1", "BookRightShelf");
        Assert.Equal(new[] { 4 }, Bag());
        Assert.True(Play.Printed("[se] flash"));
        Assert.False(Seen("BookRightShelf"));
        Assert.Equal(1f, Renderer("BookRightDoor").color.a, 3);

        Play.Tap("DownButton");
        Assert.True(Seen("RightDoor"));
        Assert.True(Seen("EggDrop"));
    }

    [Fact]
    public void PictureBoxOpensWithTheDriverAndGivesTheMilk()
    {
        Open(3, None, 11);
        Taps("PictureBoxObject", "Lid");
        Assert.False(Seen("Milk"));

        Taps("ItemButton_1", "LidScrew", "Lid", "Milk");
        Assert.True(Play.Printed("[se] driver"));
        Assert.Equal(new[] { 12 }, Bag());
        Assert.Equal("ミルクピッチャーを手に入れた", Said());

        Taps("TextArea", "ButtonBatsu");
        Assert.True(Seen("PictureBox4"));
        Assert.False(Seen("PictureBox1"));
    }

    [Fact]
    public void PictureCardFlipsAfterASecondAndItsButtonsInOrderGiveThePaint()
    {
        Open(3, None, 7);
        Taps("PictureCardObject", "ItemButton_1");
        Assert.True(Engine.Tap("CardCollider"));
        Engine.Run(0.5f);
        Assert.True(Seen("Card3Back"));
        Assert.False(Seen("ButtonObject"));
        Assert.True(Engine.Tap("ButtonBatsu"));
        Engine.Run(1f);
        Assert.True(Play.Shown("Detail_PictureCard(Clone)"));
        Assert.True(Seen("ButtonObject"));
        Assert.False(Seen("CardBackObject"));

        Play.Tap("Button4");
        Assert.Equal("DetailPictureCard_ButtonRed", Renderer("Button4").sprite.name);
        Taps("Button2", "Button1", "Button3");
        Assert.Equal("正解にゃ", Said());
        Assert.False(Seen("PictureClose"));
        Taps("Paint", "TextArea", "ButtonBatsu");
        Assert.Equal(new[] { 8 }, Bag());
        Assert.True(Seen("PictureCard4"));
    }

    [Fact]
    public void PictureDiceTakesTheDiceAndFaces4132GiveTheBook()
    {
        Open(3, None, 9);
        Taps("PictureDiceObject", "ItemButton_1", "DiceHole");
        Assert.True(Seen("Dice4"));
        Assert.True(Seen("ButtonOK"));
        Assert.Empty(Bag());

        Taps("Dice1", "Dice1", "Dice1", "Dice3", "Dice3", "Dice4");
        Assert.Equal("DetailPictureDice_Dice4", Renderer("Dice1").sprite.name);
        Play.Tap("ButtonOK");
        Assert.Equal("正解にゃ", Said());
        // The check does not redraw the close-up; the controller's OK redraws it once cleared.
        Play.Tap("ButtonOK");
        Assert.False(Seen("DiceObject"));

        Taps("Book", "TextArea", "ButtonBatsu");
        Assert.Equal(new[] { 10 }, Bag());
        Assert.True(Seen("PictureDice4"));
    }

    [Fact]
    public void FlowerSpeaksItsFourLines()
    {
        Open(3, None);
        Play.Tap("Flower");
        Assert.Equal("お茶会には紅茶がありませんと", Said());
        Taps("TextArea", "TextArea", "TextArea");
        Assert.Equal("そう、魔法のティースプーンを使ってね", Said());
        Play.Tap("TextArea");
        Assert.Null(Said());
    }

    [Fact]
    public void FireLightsTheLampAndFadesTheCharactersIn()
    {
        Open(4, None, 6);
        Play.Tap("Lamp1");
        Assert.Equal("ランプには火が灯っていないようだ", Said());

        Play.Tap("ItemButton_1");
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
        Open(4, new[] { "UseItemFire" }, 12);
        Taps("HatBoy", "TextArea");
        Assert.Equal(new[] { 12, 7 }, Bag());
        Assert.False(Seen("Card"));

        Taps("TextArea", "ItemButton_1", "Rabbit");
        Assert.Equal(new[] { 7 }, Bag());
        Assert.True(Seen("RabbitCup2"));
        Assert.True(Seen("Smoke1"));
        Assert.True(Seen("TableAfterObject"));
        Assert.False(Seen("TableBeforeObject"));

        Taps("TextArea", "TextArea", "TextArea", "Table");
        Assert.True(Seen("TableAfterObject"));
    }

    [Fact]
    public void TableWithTheSpoonPlaysTheMouseWhoseChainHandsOverTheMatch()
    {
        Open(4, None, 4);
        Taps("Table", "ItemButton_1", "Panel_2", "Panel_2", "Panel_2", "Panel_3");
        Assert.True(Engine.Tap("Panel_3"));
        Engine.Run(0.5f);
        Assert.Equal("正解にゃ", Said());
        Assert.Empty(Bag());
        Assert.True(Seen("MouseBody"));
        Assert.False(Seen("MouseHand"));
        Assert.True(Animating());
        Engine.Run(2.5f);
        Assert.True(Seen("Match"));
        Assert.False(Animating());

        Taps("TextArea", "MouseBody", "TextArea", "TextArea");
        Assert.Equal(new[] { 5 }, Bag());
        Assert.False(Seen("Match"));

        Taps("TextArea", "ButtonBatsu");
        Assert.Equal("Room4_Rose4", Renderer("Rose").sprite.name);
        Assert.Equal("Room4_TeaCup3", Renderer("TeaCup").sprite.name);
    }

    [Fact]
    public void SugarPotOpensOnlyWithItsLidLiftedAndGivesTheDice()
    {
        Open(4, None);
        Taps("Table", "SugerPot");
        Assert.False(Play.Shown("Detail_SugerPot(Clone)"));

        Taps("SugerPotLid", "SugerPot", "Dice");
        Assert.Equal(new[] { 9 }, Bag());
        Assert.Equal("サイコロが紛れていた", Said());
        Assert.False(Seen("Dice"));
    }

    [Fact]
    public void CrystalsChainEndsWithTheCatGoneAndTheJugIsTaken()
    {
        Open(4, new[] { "UseItemMilk" });
        Taps("Table", "Crystal2", "TextArea", "TextArea", "TextArea", "TextArea");
        Assert.True(Seen("Crystal1"));
        Assert.False(Seen("Crystal2"));

        Taps("TextArea", "Jug");
        Assert.Equal(new[] { 13 }, Bag());
        Assert.False(Seen("Jug"));
    }

    [Fact]
    public void PictureCardFailsOnAWrongOrderOrASecondPressOfOneButtonAndStartsOver()
    {
        Open(3, new[] { "UseItemCard2", "CardFlipOver2" });
        Play.Tap("PictureCardObject");
        Taps("Button1", "Button2", "Button3", "Button4");
        Assert.Equal("ハズレにゃ", Said());

        Taps("TextArea", "Button4", "Button4", "Button2", "Button1");
        Assert.Equal("ハズレにゃ", Said());

        Taps("TextArea", "Button4", "Button2", "Button1", "Button3");
        Assert.True(UserData.GetFlag("R3PictureCardQuestClear"));
    }

    [Fact]
    public void DiceWrongAnswerSaysSoAndSetsEveryDiceBackToOne()
    {
        Open(3, new[] { "UseItemDice" });
        Taps("PictureDiceObject", "Dice1", "Dice4", "ButtonOK");
        Assert.Equal("ハズレにゃ", Said());
        Assert.All(new[] { "Dice1", "Dice2", "Dice3", "Dice4" },
            dice => Assert.Equal("DetailPictureDice_Dice1", Renderer(dice).sprite.name));
        Assert.False(UserData.GetFlag("R3DiceQuestClear"));
    }

    [Fact]
    public void TablePanelsTurnOnlyWithTheSpoonAndAWrongSetStaysAsItIs()
    {
        Open(4, None, 4);
        Taps("Table", "Panel_1");
        Assert.Equal("DetailTable_Cake1", Renderer("Panel_1").sprite.name);

        Taps("ItemButton_1", "Panel_1");
        Assert.Equal("DetailTable_Cake2", Renderer("Panel_1").sprite.name);
        Assert.False(Seen("MouseBody"));
        Assert.Equal(new[] { 4 }, Bag());
    }

    [Fact]
    public void ReopenedCloseUpsKeepTheirStageWithoutReplayingTheirAnimation()
    {
        Open(2, None);
        Taps("RightCollider", "BookNest1", "DownButton", "RightCollider");
        Play.Forget();
        Engine.Run(3f);
        Assert.True(Seen("Spoon"));
        Assert.False(Seen("Egg"));
        Assert.False(Play.Printed("[se] Fall"));

        Open(3, None, 7, 11);
        Taps("PictureCardObject", "ItemButton_1", "CardCollider", "ButtonBatsu");
        Assert.True(Seen("PictureCard2"));
        Taps("PictureBoxObject", "ItemButton_2", "LidScrew", "ButtonBatsu");
        Assert.True(Seen("PictureBox2"));
        Taps("PictureCardObject");
        Assert.True(Seen("ButtonObject"));
        Assert.False(Seen("CardCollider"));

        Open(4, new[] { "R4TableQuestClear" });
        Play.Tap("Table");
        Assert.True(Seen("MouseHand"));
        Assert.False(Animating());
        Assert.Equal("DetailTable_Rose4", Renderer("Panel_2").sprite.name);
    }

    [Fact]
    public void PopUpCloseUpsCloseBackToTheCloseUpUnderThem()
    {
        Open(2, None);
        Taps("LeftCollider", "PondCollider", "ButtonBatsu");
        Assert.True(Play.Shown("Detail_LeftR2(Clone)"));
        Assert.False(Play.Shown("Detail_Pond(Clone)"));
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Room2(Clone)"));
        Assert.False(Play.Shown("Detail_LeftR2(Clone)"));

        Open(4, None);
        Taps("Table", "SugerPotLid", "SugerPot", "DownButton");
        Assert.True(Play.Shown("Detail_Table(Clone)"));
        Assert.False(Play.Shown("Detail_SugerPot(Clone)"));
    }
}
