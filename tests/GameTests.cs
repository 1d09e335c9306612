using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void LastPageOfTheOpeningOpensRoomOneWithTheTutorialOnlyTheFirstTime()
    {
        Play.Boot();
        Play.Tap("ButtonStart");
        for (int i = 0; i < 6; i++)
        {
            Play.Tap("ButtonNext");
        }
        Assert.True(Play.Shown("Room1(Clone)"));
        Assert.True(Play.Printed("[bgm] game"));
        Assert.Equal("[ad] banner shown", Engine.Output.FindLast(l => l.StartsWith("[ad] banner")));
        Play.Tap("Popup_Tutorial1(Clone)/ButtonClose");
        Assert.False(Play.Shown("Popup_Tutorial1(Clone)"));

        Play.Boot(wipeSave: false);
        Play.Tap("ButtonContinue");
        Assert.True(Play.Shown("Room1(Clone)"));
        Assert.False(Play.Shown("Popup_Tutorial1(Clone)"));
    }

    [Fact]
    public void PickedUpItemFillsTheFirstEmptySlotAndShowsItsPopupInTheGamesLanguage()
    {
        Play.Continue();
        UserData.SetItemNumber(2, 5);
        Play.Tap("DoorClose1");
        Assert.Equal(1, UserData.GetItemNumber(1));
        Assert.Equal("ドアの取手", Play.Text("ItemName"));
        Assert.Equal("ItemGet_1", GameObject.Find("Item").GetComponent<UnityEngine.UI.Image>().sprite.name);

        Play.Continue(lang: "zh_CN.UTF-8");
        Play.Tap("DoorClose1");
        Assert.Equal("门的把手", Play.Text("ItemName"));
    }

    [Fact]
    public void TapSelectsAnItemASecondTapShowsItAndAnEmptySlotClearsTheSelection()
    {
        Play.Continue(items: new[] { 3 });
        Play.Tap("ItemButton_1");
        Assert.Equal(3, UserData.selectedItem);
        Assert.True(Play.Shown("ItemSelect_1"));
        Assert.False(Play.Shown("Popup_GetItem(Clone)"));

        Play.Tap("ItemButton_1");
        Assert.True(Play.Shown("Popup_GetItem(Clone)"));

        Play.Tap("ItemButton_2");
        Assert.Equal(0, UserData.selectedItem);
    }

    [Fact]
    public void SixItemsOpenTheItemMaxPopupInsteadOfPickingUpAndUsingOneClearsIt()
    {
        GameManager game = Play.Continue(items: new[] { 2, 3, 4, 5, 6 });
        Play.Tap("DoorClose1");
        Assert.True(UserData.GetFlag("ItemMax"));
        Play.Tap("TextArea");

        Play.Tap("FloorObject");
        Play.Tap("Card");
        Assert.True(Play.Shown("Popup_ItemMax(Clone)"));
        Assert.Equal("アイテムがいっぱいで\n入手できません", Play.Text("Text"));
        Assert.False(UserData.GetFlag("GetItemCard"));

        UserData.selectedItem = 1;
        game.UseItem(true);
        Assert.False(UserData.GetFlag("ItemMax"));
        Assert.Equal(5, UserData.GetInt("ItemCount"));
    }

    [Fact]
    public void TapTextShowsItsSpeakerAndSoundAndTheChainHandsOutTheKey()
    {
        Play.Continue(flags: new[] { "R1CardQuestClear" });
        Play.Tap("DoorClose1");
        Assert.True(Play.Shown("NormalText"));
        Assert.False(Play.Shown("IconText"));
        Assert.Equal("取っ手が取れてしまった", Play.Text("NText"));
        Assert.True(Play.Printed("[se] item_get"));
        Play.Tap("TextArea");
        Assert.False(Play.Shown("TextArea"));

        Play.Tap("Body");
        Assert.True(Play.Shown("IconText"));
        Assert.Equal("ChesyaCat", GameObject.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite.name);
        for (int line = 1; line <= 8; line++)
        {
            Play.Tap("TextArea");
        }
        Assert.Equal("クッキーの鍵を手に入れた", Play.Text("NText"));
        Assert.Equal(3, UserData.GetItemNumber(2));
        Assert.True(UserData.GetFlag("GetItemKey"));
        Play.Tap("TextArea");
        Assert.False(Play.Shown("TextArea"));
    }

    [Fact]
    public void RoomOnePlayedThroughOpensTheDoor()
    {
        Play.Continue();
        Play.Tap("DoorClose1");
        Play.Tap("TextArea");
        Play.Tap("FloorObject");
        Play.Tap("ItemButton_1");
        Play.Tap("Hole");
        Assert.Equal(0, UserData.GetItemNumber(1));
        Play.Tap("Lid");
        Assert.False(Play.Shown("CloseObject"));
        Play.Tap("Card");
        Play.Tap("TextArea");
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Hole2"));

        Play.Tap("Table");
        Play.Tap("ItemButton_1");
        Play.Tap("CardPutCollider");
        Assert.True(Play.Shown("Panel_2"));
        foreach (int panel in new[] { 4, 1, 2, 3 })
        {
            Play.Tap("Panel_" + panel);
        }
        Assert.Equal("正解にゃ", Play.Text("NText"));
        Play.Tap("TextArea");
        Play.Tap("ButtonBatsu");
        Assert.False(Play.Shown("WallCat"));

        Play.Tap("Body");
        for (int line = 0; line <= 8; line++)
        {
            Play.Tap("TextArea");
        }
        Play.Tap("ItemButton_1");
        Play.Tap("DoorClose2");
        Assert.True(Play.Printed("[se] key_open"));
        Assert.Equal(0, UserData.GetInt("ItemCount"));
        Play.Tap("DoorClose2");
        Assert.True(Play.Printed("[se] door_open"));
        Assert.True(Play.Shown("DoorOpen"));
    }

    [Fact]
    public void CardPuzzleInTheWrongOrderSaysSoAndStartsOver()
    {
        Play.Continue(flags: new[] { "UseItemCard" });
        Play.Tap("Table");
        foreach (int panel in new[] { 1, 2, 3, 4 })
        {
            Play.Tap("Panel_" + panel);
        }
        Assert.Equal("ハズレにゃ", Play.Text("NText"));
        Assert.Equal("DetailCardQuest_Card1", GameObject.Find("Panel_1").GetComponent<SpriteRenderer>().sprite.name);

        Play.Tap("TextArea");
        foreach (int panel in new[] { 4, 1, 2, 3 })
        {
            Play.Tap("Panel_" + panel);
        }
        Assert.True(UserData.GetFlag("R1CardQuestClear"));
    }

    [Fact]
    public void UseItemKeepsOrConsumesTheSelectedItemAndLostItemTakesTheFirstOfItsKind()
    {
        GameManager game = Play.Continue(items: new[] { 4, 5, 5 });
        UserData.selectedItem = 4;
        game.UseItem();
        Assert.Equal(4, UserData.GetItemNumber(1));
        Assert.Equal(0, UserData.selectedItem);

        UserData.selectedItem = 5;
        game.UseItem(true);
        Assert.Equal(new[] { 4, 0, 5 }, new[] { UserData.GetItemNumber(1), UserData.GetItemNumber(2), UserData.GetItemNumber(3) });
        Assert.Equal(2, UserData.GetInt("ItemCount"));

        game.LostItem(9);
        Assert.Equal(2, UserData.GetInt("ItemCount"));
        game.LostItem(5);
        Assert.Equal(0, UserData.GetItemNumber(3));
        Assert.Equal(1, UserData.GetInt("ItemCount"));
        Assert.False(Play.Shown("Item_3"));
    }

    [Fact]
    public void ArrowCodesShowTheirArrowsAndACloseUpShowsOnlyDown()
    {
        GameManager game = Play.Continue();
        string[] codes = { "L", "R", "LR", "BL", "BR", "A", "B", "N" };
        string[] shown = { "100", "010", "110", "101", "011", "111", "001", "000" };
        for (int i = 0; i < codes.Length; i++)
        {
            game.SetArrow(codes[i]);
            string arrows = (Play.Shown("LeftButton") ? "1" : "0") + (Play.Shown("RightButton") ? "1" : "0") + (Play.Shown("DownButton") ? "1" : "0");
            Assert.Equal(shown[i], arrows);
        }
        game.SetArrow("A");
        game.SetArrow("unknown");
        Assert.True(Play.Shown("LeftButton"));

        UserData.isDetail = true;
        game.SetArrow("LR");
        Assert.False(Play.Shown("LeftButton"));
        Assert.True(Play.Shown("DownButton"));
    }

    [Fact]
    public void ContinueOpensTheStagesFirstRoomAndTheHintScreensReturnKeepsTheRoomOnce()
    {
        Play.Continue(flags: new[] { "GetItemHandle", "UseItemKey" });
        Play.Tap("DoorOpen");
        Play.Boot(wipeSave: false);
        Play.Tap("ButtonContinue");
        Assert.True(Play.Shown("Room2(Clone)"));

        Play.Boot(wipeSave: false);
        UserData.SetFlag("IsHint");
        UserData.nowRoomNumber = 1;
        Play.Tap("ButtonContinue");
        Assert.True(Play.Shown("Room1(Clone)"));
        Assert.False(UserData.GetFlag("IsHint"));
    }
}
