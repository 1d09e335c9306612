/*
 * Keeps the tap dialogue lines in two lookup tables keyed by string, one holding Japanese text and
 * one used for every other language, and returns a copy of a single entry on request. The
 * constructor fills both tables once, so GetTapTextData reads from memory and needs no load step
 * first. GetTapTextData picks a table by comparing the static Initializer.language with
 * "Japanese". It then reads the entry for the given key and returns a new TapTextSettingBase with
 * the key stored in its id field. The two tables have the same keys and the same non-text values,
 * so one key works in either language. Each entry holds a room number, a text, an icon name, a
 * sound name and a flag that says whether another entry follows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet builds both tables in the instance constructor rather than in a
/// Unity callback such as Awake, so the tables exist as soon as the object is constructed. No
/// member here is static, so a caller needs a reference to an instance before it can look up any
/// text.
/// </summary>
public class TapTextSetting : MonoBehaviour
{
    /// <summary>
    /// Table used for any language other than "Japanese", including a null language. Its keys must
    /// match those of tapTextSetting, because GetTapTextData indexes whichever table the language
    /// selects with the same key. A key that exists in only one table throws for players using the
    /// other language. Entries here never set id, so it stays null in the table and is filled in
    /// only on the copy that GetTapTextData returns.
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting_Overseas;
    /// <summary>
    /// Japanese table, chosen only when Initializer.language equals "Japanese" exactly. The
    /// comparison is ordinal and case-sensitive, so "japanese" falls through to the other table.
    /// Apart from text, each entry repeats the roomNumber, iconImage, se and continuation of the
    /// same key in tapTextSetting_Overseas. Changing one of those values in only one table makes
    /// the two languages show different icons, play different sounds or break chains at different
    /// points.
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting;

    /// <summary>
    /// Builds both tables with collection initializers, which call Dictionary.Add once per entry,
    /// so a duplicated key throws ArgumentException while this constructor runs. Chains start with
    /// a head key and continue with keys ending in ContinuationN. In both tables every run of
    /// entries with continuation true ends in an entry with continuation false. For example,
    /// OnClickChesyaCat and OnClickChesyaCatContinuation1 to 7 are true and
    /// OnClickChesyaCatContinuation8 is false. Keys such as OnClickChesyaCat2, GetItemMatchAfter or
    /// OnClickCrystalAfter are separate single entries and are not part of the numbered chain. Room
    /// 0 holds the two quest result entries, and rooms 1 to 6 follow in order.
    /// </summary>
    public TapTextSetting()
    {
        //key: id
        //roomNumber: ルーム番号
        //text: 喋るテキスト
        //iconImage: アイコン画像があれば名前を入れる
        //se: SE名
        //continuation: 連続してタップテキストを出すならTrue。テキストが連番になっていないのもあり。

        this.tapTextSetting_Overseas = new Dictionary<string, TapTextSettingBase>
        {
            //「Quest」ゲーム
            {"QuestClear",                           new TapTextSettingBase{ roomNumber = 0,     text = "正确喵",            iconImage = "",                         se = "answer",        continuation = false}},
            {"QuestFailure",                         new TapTextSettingBase{ roomNumber = 0,     text = "失败喵", iconImage = "",                         se = "hazure",        continuation = false}},

            //ルーム1
            {"UseItemKeyBefore",    new TapTextSettingBase{ roomNumber = 1,     text = "好像打不开",                                     iconImage = "",                         se = "",              continuation = false}},
            {"GetItemHandle",       new TapTextSettingBase{ roomNumber = 1,     text = "得到了把手",                                     iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemHandleBefore", new TapTextSettingBase{ roomNumber = 1,     text = "好像打不开",                                     iconImage = "",                         se = "",              continuation = false}},
            {"GetItemCard",         new TapTextSettingBase{ roomNumber = 1,     text = "得到了甜甜圈的卡片",                             iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemCardBefore",   new TapTextSettingBase{ roomNumber = 1,     text = "放置卡片",                iconImage = "",       se = "",              continuation = false}},
            {"OnClickChesyaCat",            new TapTextSettingBase{ roomNumber = 1,     text = "呀，你好",                                           iconImage = "ChesyaCat",   se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation1",            new TapTextSettingBase{ roomNumber = 1,     text = "喵！好花哨的毛色喵！好刺眼啊根本无法直视......！",                             iconImage = "WhiteCatTsukkomi",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation2",            new TapTextSettingBase{ roomNumber = 1,     text = "真的假的喵！这个颜色我还很喜欢呢喵",                             iconImage = "ChesyaCat",    se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation3",            new TapTextSettingBase{ roomNumber = 1,     text = "那个......如果你知道从这里出去的方法请告诉我喵",                             iconImage = "WhiteCatKomari",        se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation4",            new TapTextSettingBase{ roomNumber = 1,     text = "我虽然知道，怎么办呢喵～......",                             iconImage = "ChesyaCat",         se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation5",            new TapTextSettingBase{ roomNumber = 1,     text = "你，你的，毛色虽然很花哨，但是毛发看起来非常漂亮喵～！",                             iconImage = "WhiteCatOdoroki",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation6",            new TapTextSettingBase{ roomNumber = 1,     text = "呀好害羞喵～！那么，我把这个给你喵！非常有用喵！",                             iconImage = "ChesyaCat",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation7",            new TapTextSettingBase{ roomNumber = 1,     text = "谢谢喵～（还好是一只单纯的喵......）",                             iconImage = "WhiteCatWarai",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation8",            new TapTextSettingBase{ roomNumber = 1,     text = "得到了曲奇钥匙",                             iconImage = "",     se = "item_get",      continuation = false}},
            {"OnClickChesyaCat2",            new TapTextSettingBase{ roomNumber = 1,     text = "快走吧喵",                             iconImage = "ChesyaCat",     se = "",      continuation = false}},

            //ルーム2
            {"GetItemSpoon",                new TapTextSettingBase{ roomNumber = 2,     text = "得到了漂亮的茶勺",       iconImage = "",       se = "item_get",      continuation = false}},
            {"GetItemFire",                 new TapTextSettingBase{ roomNumber = 2,     text = "点燃了火柴",  iconImage = "",       se = "item_get",      continuation = false}},
            {"GetItemJugInWater",           new TapTextSettingBase{ roomNumber = 2,     text = "装好了水",               iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemClock",                new TapTextSettingBase{ roomNumber = 2,     text = "这样就能看清楚了吧？？",            iconImage = "WhiteCatNormal",  se = "",              continuation = true}},
            {"UseItemClockContinuation1",                new TapTextSettingBase{ roomNumber = 2,     text = "谢谢你，喵丽丝",            iconImage = "Clock",  se = "",              continuation = true}},
            {"UseItemClockContinuation2",                new TapTextSettingBase{ roomNumber = 2,     text = "（名字什么的，无所谓啦喵～）",            iconImage = "WhiteCatNormal",  se = "",              continuation = false}},

            {"GetItemScrew",                new TapTextSettingBase{ roomNumber = 2,     text = "得到了玻璃发条",         iconImage = "",       se = "item_get",      continuation = false}},

            //ルーム3

            {"OnClickFlower",            new TapTextSettingBase{ roomNumber = 3,     text = "茶会上没有红茶",                           iconImage = "Flower",   se = "",      continuation = true}},
            {"OnClickFlowerContinuation1",            new TapTextSettingBase{ roomNumber = 3,     text = "想要树莓蛋糕",                             iconImage = "Flower",    se = "",      continuation = true}},
            {"OnClickFlowerContinuation2",            new TapTextSettingBase{ roomNumber = 3,     text = "应该用可爱的蓝色玫瑰装饰",                             iconImage = "Flower",        se = "",      continuation = true}},
            {"OnClickFlowerContinuation3",            new TapTextSettingBase{ roomNumber = 3,     text = "对，要使用魔法的茶勺",                                         iconImage = "Flower",         se = "",      continuation = false}},

            {"GetItemPaint",                new TapTextSettingBase{ roomNumber = 3,     text = "得到了油漆",              iconImage = "",                         se = "item_get",      continuation = false}},
            {"GetItemBook",                 new TapTextSettingBase{ roomNumber = 3,     text = "得到了书",                                  iconImage = "",                         se = "item_get",      continuation = false}},
            {"GetItemMilk",                 new TapTextSettingBase{ roomNumber = 3,     text = "得到了奶壶",    iconImage = "",       se = "item_get",      continuation = false}},

            //ルーム4
            {"GetItemMatch",                 new TapTextSettingBase{ roomNumber = 4,     text = "啊，喵丽丝给你这个！",                           iconImage = "Mouse",   se = "",      continuation = true}},
            {"GetItemMatchContinuation1",                 new TapTextSettingBase{ roomNumber = 4,     text = "喵丽丝是谁？？",                             iconImage = "WhiteCatKomari",    se = "",      continuation = true}},
            {"GetItemMatchContinuation2",                 new TapTextSettingBase{ roomNumber = 4,     text = "得到了火柴",                             iconImage = "",        se = "item_get",      continuation = false}},
            {"GetItemMatchAfter",                 new TapTextSettingBase{ roomNumber = 4,     text = "已经什么都没有了呢。你真是个贪婪的人",                                         iconImage = "Mouse",         se = "",      continuation = false}},
            {"UseItemFireBefore",           new TapTextSettingBase{ roomNumber = 4,     text = "没有火来点燃油灯",         iconImage = "",       se = "",              continuation = false}},

            {"GetItemCard2",                new TapTextSettingBase{ roomNumber = 4,     text = "这个扑克牌会有用的",                           iconImage = "HatBoy",     se = "",      continuation = true}},
            {"GetItemCard2Continuation1",                new TapTextSettingBase{ roomNumber = 4,     text = "得到了破损的扑克牌",                             iconImage = "",        se = "item_get",      continuation = false}},
            {"GetItemCard2After",                new TapTextSettingBase{ roomNumber = 4,     text = "快去吧",                                         iconImage = "HatBoy",         se = "",      continuation = false}},

            {"GetItemDice",                 new TapTextSettingBase{ roomNumber = 4,     text = "混入了色子",         iconImage = "",       se = "item_get",      continuation = false}},
            {"UseItemMilkBefore",           new TapTextSettingBase{ roomNumber = 4,     text = "想要牛奶......",         iconImage = "Rabbit",                         se = "",      continuation = false}},
            {"UseItemMilk",                 new TapTextSettingBase{ roomNumber = 4,     text = "啊，这样就可以喝了喵",            iconImage = "WhiteCatWarai",  se = "",              continuation = true}},
            {"UseItemMilkContinuation1",                 new TapTextSettingBase{ roomNumber = 4,     text = "谢谢你喵丽丝",            iconImage = "Rabbit",  se = "",              continuation = true}},
            {"UseItemMilkContinuation2",                 new TapTextSettingBase{ roomNumber = 4,     text = "所以说，喵丽丝是谁啊喵~",            iconImage = "WhiteCatIkari",  se = "",              continuation = false}},
            {"UseItemMilkAfter",                new TapTextSettingBase{ roomNumber = 4,     text = "谢谢",         iconImage = "Rabbit",                         se = "",      continuation = false}},

            {"OnClickCrystal",            new TapTextSettingBase{ roomNumber = 4,     text = "呀，还顺利吗",                           iconImage = "ChesyaCat",   se = "",      continuation = true}},
            {"OnClickCrystalContinuation1",            new TapTextSettingBase{ roomNumber = 4,     text = "扑克牌人想把白蔷薇变成红蔷薇喵",                             iconImage = "WhiteCatNormal",    se = "",      continuation = true}},
            {"OnClickCrystalContinuation2",            new TapTextSettingBase{ roomNumber = 4,     text = "使用不思议的水壶然后“让红蔷薇下雨”就可以了喵",                             iconImage = "ChesyaCat",        se = "",      continuation = true}},
            {"OnClickCrystalContinuation3",            new TapTextSettingBase{ roomNumber = 4,     text = "提示就是这些，剩下的需要自己去想了喵～",                                         iconImage = "ChesyaCat",         se = "",      continuation = true}},
            {"OnClickCrystalContinuation4",            new TapTextSettingBase{ roomNumber = 4,     text = "等，等一下喵～",                                         iconImage = "WhiteCatOdoroki",         se = "",      continuation = false}},
            {"OnClickCrystalAfter",                  new TapTextSettingBase{ roomNumber = 4,     text = "让红蔷薇下雨？？",           iconImage = "WhiteCatKomari",                         se = "",      continuation = false}},

            {"GetItemJug",        new TapTextSettingBase{ roomNumber = 4,     text = "得到了不思议的水壶",                             iconImage = "",                         se = "item_get",      continuation = false}},

            //ルーム5
            {"UseItemJugInRedWater",        new TapTextSettingBase{ roomNumber = 5,     text = "蔷薇变成了红色",                 iconImage = "",            se = "special",      continuation = false}},

            {"UseItemSpadeBefore",          new TapTextSettingBase{ roomNumber = 5,     text = "我想让白蔷薇变成红蔷薇",         iconImage = "Solder",  se = "",      continuation = false}},
            {"UseItemSpadeAfter",           new TapTextSettingBase{ roomNumber = 5,     text = "我的枪放在哪了呢？",                         iconImage = "Solder",  se = "",      continuation = false}},
            {"UseItemSpade",                new TapTextSettingBase{ roomNumber = 5,     text = "谢谢你帮我找到它！这是给你的谢礼",         iconImage = "Solder",  se = "",      continuation = true}},
            {"UseItemSpadeContinuation1",                new TapTextSettingBase{ roomNumber = 5,     text = "我什么都不想要，我想回家喵~～",         iconImage = "WhiteCatNaki",  se = "", continuation = true}},
            {"UseItemSpadeContinuation2",                new TapTextSettingBase{ roomNumber = 5,     text = "得到了钟表的分针",         iconImage = "",  se = "item_get",      continuation = false}},
            {"GetItemNeedleAfter",                 new TapTextSettingBase{ roomNumber = 5,     text = "快点走吧",            iconImage = "Solder",        se = "",      continuation = false}},
            {"GetItemSpade",             new TapTextSettingBase{ roomNumber = 5,     text = "找到枪了",            iconImage = "",               se = "item_get",      continuation = false}},

            //ルーム6
            {"GetItemDriver",         new TapTextSettingBase{ roomNumber = 6,     text = "得到了螺丝刀",                                  iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemJugInWater",        new TapTextSettingBase{ roomNumber = 6,     text = "水没有了",                  iconImage = "",            se = "",      continuation = false}},
            {"GetItemJugInRedWater",        new TapTextSettingBase{ roomNumber = 6,     text = "装进了红色的液体",                             iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemNeedleAfter",        new TapTextSettingBase{ roomNumber = 6,     text = "钟表不动了。需要转动发条",                             iconImage = "",                         se = "",      continuation = false}},
            {"GetItemKnife",                new TapTextSettingBase{ roomNumber = 6,     text = "刀子和叉子",             iconImage = "",       se = "item_get",      continuation = false}},
            {"UseItemKnifeBefore",                new TapTextSettingBase{ roomNumber = 6,     text = "用手来吃是非常失礼的喵~，有什么可以使用的么喵？",             iconImage = "WhiteCatKomari",       se = "",      continuation = false}},
            {"UseItemKnife",                 new TapTextSettingBase{ roomNumber = 6,     text = "猫咪也是很懂礼仪的喵",                             iconImage = "WhiteCatWarai",        se = "cutting",      continuation = false}},

            {"GetItemClock",                 new TapTextSettingBase{ roomNumber = 6,     text = "喵丽丝......有需要拜托你的事情",         iconImage = "Clock",   se = "",      continuation = true}},
            {"GetItemClockContinuation1",                 new TapTextSettingBase{ roomNumber = 6,     text = "我没有看过自己的脸，有什么办法能帮帮我么？",                             iconImage = "Clock",    se = "",      continuation = true}},
            {"GetItemClockContinuation2",                 new TapTextSettingBase{ roomNumber = 6,     text = "这个请求有点难喵～",                             iconImage = "WhiteCatKomari",    se = "",      continuation = true}},
            {"GetItemClockContinuation3",                  new TapTextSettingBase{ roomNumber = 6,     text = "得到了悲伤的怀表",                             iconImage = "",        se = "item_get",      continuation = false}},
        };

        // Has the same keys, order, rooms, icons, sounds and flags as the overseas table above;
        // only text differs. A new key has to go into both tables, because GetTapTextData indexes
        // whichever table the language selects, and a missing key throws KeyNotFoundException
        // there. For example, GetItemClockContinuation2 has room 6, icon WhiteCatKomari, an empty
        // se and continuation true in both tables. GetItemClockContinuation3 then closes that
        // chain with se item_get and continuation false.
        this.tapTextSetting = new Dictionary<string, TapTextSettingBase>
        {
            //「クエスト」ゲーム
            {"QuestClear",                           new TapTextSettingBase{ roomNumber = 0,     text = "正解にゃ",            iconImage = "",                         se = "answer",        continuation = false}},
            {"QuestFailure",                         new TapTextSettingBase{ roomNumber = 0,     text = "ハズレにゃ", iconImage = "",                         se = "hazure",        continuation = false}},

            //ルーム1
            {"UseItemKeyBefore",    new TapTextSettingBase{ roomNumber = 1,     text = "開かないようだ",                                     iconImage = "",                         se = "",              continuation = false}},
            {"GetItemHandle",       new TapTextSettingBase{ roomNumber = 1,     text = "取っ手が取れてしまった",                                     iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemHandleBefore", new TapTextSettingBase{ roomNumber = 1,     text = "開かないようだ",                                     iconImage = "",                         se = "",              continuation = false}},
            {"GetItemCard",         new TapTextSettingBase{ roomNumber = 1,     text = "ドーナツのカードを手に入れた",                             iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemCardBefore",   new TapTextSettingBase{ roomNumber = 1,     text = "カードが置かれている",                iconImage = "",       se = "",              continuation = false}},
            {"OnClickChesyaCat",            new TapTextSettingBase{ roomNumber = 1,     text = "やあ、こんにちは",                                           iconImage = "ChesyaCat",   se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation1",            new TapTextSettingBase{ roomNumber = 1,     text = "にゃ！すごい派手な毛色だにゃ！目がチカチカして直視できにゃい...！",                             iconImage = "WhiteCatTsukkomi",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation2",            new TapTextSettingBase{ roomNumber = 1,     text = "マジかにゃ！結構この色、気に入ってるんだけどにゃ",                             iconImage = "ChesyaCat",    se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation3",            new TapTextSettingBase{ roomNumber = 1,     text = "あにょ...ここから出る方法を知っていたら教えて欲しいにゃ",                             iconImage = "WhiteCatKomari",        se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation4",            new TapTextSettingBase{ roomNumber = 1,     text = "知ってるけど、どうしようかにゃ～",                             iconImage = "ChesyaCat",         se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation5",            new TapTextSettingBase{ roomNumber = 1,     text = "キ、キミ、色は派手だけど、毛並みがとってもキレイだにゃ～！",                             iconImage = "WhiteCatOdoroki",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation6",            new TapTextSettingBase{ roomNumber = 1,     text = "いやぁ照れるにゃ～！じゃあ、これをあげるにゃ！きっと役に立つにゃ！",                             iconImage = "ChesyaCat",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation7",            new TapTextSettingBase{ roomNumber = 1,     text = "ありがとにゃ～（単純なネコで良かったにゃ...）",                             iconImage = "WhiteCatWarai",     se = "",      continuation = true}},
            {"OnClickChesyaCatContinuation8",            new TapTextSettingBase{ roomNumber = 1,     text = "クッキーの鍵を手に入れた",                             iconImage = "",     se = "item_get",      continuation = false}},
            {"OnClickChesyaCat2",            new TapTextSettingBase{ roomNumber = 1,     text = "早く行くにゃ",                             iconImage = "ChesyaCat",     se = "",      continuation = false}},

            //ルーム2
            {"GetItemSpoon",                new TapTextSettingBase{ roomNumber = 2,     text = "綺麗なティースプーンを手に入れた",       iconImage = "",       se = "item_get",      continuation = false}},
            {"GetItemFire",                 new TapTextSettingBase{ roomNumber = 2,     text = "マッチに火が着きました",  iconImage = "",       se = "item_get",      continuation = false}},
            {"GetItemJugInWater",           new TapTextSettingBase{ roomNumber = 2,     text = "水を汲んだ",               iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemClock",                new TapTextSettingBase{ roomNumber = 2,     text = "これで見えるかにゃ？？",            iconImage = "WhiteCatNormal",  se = "",              continuation = true}},
            {"UseItemClockContinuation1",                new TapTextSettingBase{ roomNumber = 2,     text = "ありがとう、ニャリス",            iconImage = "Clock",  se = "",              continuation = true}},
            {"UseItemClockContinuation2",                new TapTextSettingBase{ roomNumber = 2,     text = "（もう名前にゃんて、どうでもいいにゃ～）",            iconImage = "WhiteCatNormal",  se = "",              continuation = false}},

            {"GetItemScrew",                new TapTextSettingBase{ roomNumber = 2,     text = "ガラスのゼンマイを手に入れた",         iconImage = "",       se = "item_get",      continuation = false}},

            //ルーム3

            {"OnClickFlower",            new TapTextSettingBase{ roomNumber = 3,     text = "お茶会には紅茶がありませんと",                           iconImage = "Flower",   se = "",      continuation = true}},
            {"OnClickFlowerContinuation1",            new TapTextSettingBase{ roomNumber = 3,     text = "ラズベリーケーキも欲しいですわ",                             iconImage = "Flower",    se = "",      continuation = true}},
            {"OnClickFlowerContinuation2",            new TapTextSettingBase{ roomNumber = 3,     text = "可愛らしい青色のバラも飾るべきです",                             iconImage = "Flower",        se = "",      continuation = true}},
            {"OnClickFlowerContinuation3",            new TapTextSettingBase{ roomNumber = 3,     text = "そう、魔法のティースプーンを使ってね",                                         iconImage = "Flower",         se = "",      continuation = false}},

            {"GetItemPaint",                new TapTextSettingBase{ roomNumber = 3,     text = "ペンキを手に入れた",              iconImage = "",                         se = "item_get",      continuation = false}},
            {"GetItemBook",                 new TapTextSettingBase{ roomNumber = 3,     text = "本を手に入れた",                                  iconImage = "",                         se = "item_get",      continuation = false}},
            {"GetItemMilk",                 new TapTextSettingBase{ roomNumber = 3,     text = "ミルクピッチャーを手に入れた",    iconImage = "",       se = "item_get",      continuation = false}},

            //ルーム4
            {"GetItemMatch",                 new TapTextSettingBase{ roomNumber = 4,     text = "やあ、ニャリスこれをあげるよ！",                           iconImage = "Mouse",   se = "",      continuation = true}},
            {"GetItemMatchContinuation1",                 new TapTextSettingBase{ roomNumber = 4,     text = "ニャリスって誰にゃ？？",                             iconImage = "WhiteCatKomari",    se = "",      continuation = true}},
            {"GetItemMatchContinuation2",                 new TapTextSettingBase{ roomNumber = 4,     text = "マッチを手に入れた",                             iconImage = "",        se = "item_get",      continuation = false}},
            {"GetItemMatchAfter",                 new TapTextSettingBase{ roomNumber = 4,     text = "もう何もないよ。キミは欲張りさんだね",                                         iconImage = "Mouse",         se = "",      continuation = false}},
            {"UseItemFireBefore",           new TapTextSettingBase{ roomNumber = 4,     text = "ランプには火が灯っていないようだ",         iconImage = "",       se = "",              continuation = false}},

            {"GetItemCard2",                new TapTextSettingBase{ roomNumber = 4,     text = "このトランプが役にたつと思うよ",                           iconImage = "HatBoy",     se = "",      continuation = true}},
            {"GetItemCard2Continuation1",                new TapTextSettingBase{ roomNumber = 4,     text = "破れたトランプを手に入れた",                             iconImage = "",        se = "item_get",      continuation = false}},
            {"GetItemCard2After",                new TapTextSettingBase{ roomNumber = 4,     text = "もう行きなさい",                                         iconImage = "HatBoy",         se = "",      continuation = false}},

            {"GetItemDice",                 new TapTextSettingBase{ roomNumber = 4,     text = "サイコロが紛れていた",         iconImage = "",       se = "item_get",      continuation = false}},
            {"UseItemMilkBefore",           new TapTextSettingBase{ roomNumber = 4,     text = "ミルクが欲しいな・・・",         iconImage = "Rabbit",                         se = "",      continuation = false}},
            {"UseItemMilk",                 new TapTextSettingBase{ roomNumber = 4,     text = "まっ、これでも飲むにゃ",            iconImage = "WhiteCatWarai",  se = "",              continuation = true}},
            {"UseItemMilkContinuation1",                 new TapTextSettingBase{ roomNumber = 4,     text = "ありがとうニャリス",            iconImage = "Rabbit",  se = "",              continuation = true}},
            {"UseItemMilkContinuation2",                 new TapTextSettingBase{ roomNumber = 4,     text = "だから、ニャリスって誰にゃ～",            iconImage = "WhiteCatIkari",  se = "",              continuation = false}},
            {"UseItemMilkAfter",                new TapTextSettingBase{ roomNumber = 4,     text = "ありがとう",         iconImage = "Rabbit",                         se = "",      continuation = false}},

            {"OnClickCrystal",            new TapTextSettingBase{ roomNumber = 4,     text = "やあ、順調かにゃ？",                           iconImage = "ChesyaCat",   se = "",      continuation = true}},
            {"OnClickCrystalContinuation1",            new TapTextSettingBase{ roomNumber = 4,     text = "トランプの人が白バラを赤バラに変えたいそうにゃ",                             iconImage = "WhiteCatNormal",    se = "",      continuation = true}},
            {"OnClickCrystalContinuation2",            new TapTextSettingBase{ roomNumber = 4,     text = "そこの不思議な水さしで『赤バラに雨を降らせる』といいにゃ",                             iconImage = "ChesyaCat",        se = "",      continuation = true}},
            {"OnClickCrystalContinuation3",            new TapTextSettingBase{ roomNumber = 4,     text = "ヒントはここまで、あとは自分で考えるにゃ～",                                         iconImage = "ChesyaCat",         se = "",      continuation = true}},
            {"OnClickCrystalContinuation4",            new TapTextSettingBase{ roomNumber = 4,     text = "ちょ、待つにゃ～",                                         iconImage = "WhiteCatOdoroki",         se = "",      continuation = false}},
            {"OnClickCrystalAfter",                  new TapTextSettingBase{ roomNumber = 4,     text = "赤バラに雨を降らせる？？",           iconImage = "WhiteCatKomari",                         se = "",      continuation = false}},

            {"GetItemJug",        new TapTextSettingBase{ roomNumber = 4,     text = "不思議な水差しを手に入れた",                             iconImage = "",                         se = "item_get",      continuation = false}},

            //ルーム5
            {"UseItemJugInRedWater",        new TapTextSettingBase{ roomNumber = 5,     text = "バラが赤くなった",                 iconImage = "",            se = "special",      continuation = false}},

            {"UseItemSpadeBefore",          new TapTextSettingBase{ roomNumber = 5,     text = "白いバラを赤いバラにしてほしいぞ",         iconImage = "Solder",  se = "",      continuation = false}},
            {"UseItemSpadeAfter",           new TapTextSettingBase{ roomNumber = 5,     text = "私の槍はどこにいったのだろうか？",                         iconImage = "Solder",  se = "",      continuation = false}},
            {"UseItemSpade",                new TapTextSettingBase{ roomNumber = 5,     text = "見つけてくれてありがとう！お礼にこれをあげよう",         iconImage = "Solder",  se = "",      continuation = true}},
            {"UseItemSpadeContinuation1",                new TapTextSettingBase{ roomNumber = 5,     text = "何もいらないから、もう帰りたいにゃ～",         iconImage = "WhiteCatNaki",  se = "", continuation = true}},
            {"UseItemSpadeContinuation2",                new TapTextSettingBase{ roomNumber = 5,     text = "時計の長針を手に入れた",         iconImage = "",  se = "item_get",      continuation = false}},
            {"GetItemNeedleAfter",                 new TapTextSettingBase{ roomNumber = 5,     text = "早く行きなさい",            iconImage = "Solder",        se = "",      continuation = false}},
            {"GetItemSpade",             new TapTextSettingBase{ roomNumber = 5,     text = "槍を見つけた",            iconImage = "",               se = "item_get",      continuation = false}},

            //ルーム6
            {"GetItemDriver",         new TapTextSettingBase{ roomNumber = 6,     text = "ドライバーを手に入れた",                                  iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemJugInWater",        new TapTextSettingBase{ roomNumber = 6,     text = "水が無くなった",                  iconImage = "",            se = "",      continuation = false}},
            {"GetItemJugInRedWater",        new TapTextSettingBase{ roomNumber = 6,     text = "赤い液体をくんだ",                             iconImage = "",                         se = "item_get",      continuation = false}},
            {"UseItemNeedleAfter",        new TapTextSettingBase{ roomNumber = 6,     text = "時計は動かない。ネジを巻く必要がありそうだ",                             iconImage = "",                         se = "",      continuation = false}},
            {"GetItemKnife",                new TapTextSettingBase{ roomNumber = 6,     text = "ナイフとフォークのようだ",             iconImage = "",       se = "item_get",      continuation = false}},
            {"UseItemKnifeBefore",                new TapTextSettingBase{ roomNumber = 6,     text = "手で食べるのは行儀が悪いにゃ～、何かないかにゃ？",             iconImage = "WhiteCatKomari",       se = "",      continuation = false}},
            {"UseItemKnife",                 new TapTextSettingBase{ roomNumber = 6,     text = "ネコにもマナーってものがあるにゃ",                             iconImage = "WhiteCatWarai",        se = "cutting",      continuation = false}},
            {"GetItemClock",                 new TapTextSettingBase{ roomNumber = 6,     text = "ニャリス、、、頼みがあります",         iconImage = "Clock",   se = "",      continuation = true}},
            {"GetItemClockContinuation1",                 new TapTextSettingBase{ roomNumber = 6,     text = "私は自分の顔を見たことがありません。何とかなりませんか？",                             iconImage = "Clock",    se = "",      continuation = true}},
            {"GetItemClockContinuation2",                 new TapTextSettingBase{ roomNumber = 6,     text = "難しい注文だにゃ～",                             iconImage = "WhiteCatKomari",    se = "",      continuation = true}},
            {"GetItemClockContinuation3",                  new TapTextSettingBase{ roomNumber = 6,     text = "悲しい懐中時計を手に入れた",                             iconImage = "",        se = "item_get",      continuation = false}},
        };
    }

    /// <summary>
    /// Returns a fresh copy of one entry. It chooses the table by language, reads each of the five
    /// stored fields by key, copies them, and sets id to the requested key. Because the result is a
    /// new object, a caller can change its fields without touching the table. A null textID throws
    /// ArgumentNullException, and an unknown key throws KeyNotFoundException on the first lookup,
    /// so the key must exist in the table the current language selects. The method returns only the
    /// one requested entry; acting on continuation is left to the caller.
    /// </summary>
    public TapTextSettingBase GetTapTextData(string textID)
    {
        // Starts from default values: null strings, 0 and false. Each branch below overwrites all
        // five stored fields, so none of these defaults remains in the returned object.
        TapTextSettingBase result = new TapTextSettingBase();
        // Taken from the argument rather than the table, because table entries leave id null; this
        // assignment is what gives the copy its key.
        result.id = textID;

        // Exact string comparison. Using == on strings does not throw when language is null; it
        // returns false and sends the lookup to the overseas table. Example: language "Japanese"
        // with key "UseItemClockContinuation1" gives roomNumber 2, iconImage "Clock", an empty se,
        // continuation true and the Japanese text. Any other language gives the same values with
        // the overseas text.
        if (Initializer.language == "Japanese")
        {
            // All five reads index the same table with the same key, so every field is copied from
            // one entry. A missing key throws at this first read, and the half-filled result is
            // never returned.
            result.roomNumber = this.tapTextSetting[textID].roomNumber;
            // The text string is shared with the table entry rather than duplicated, but strings
            // are immutable, so changing the copy's text field does not alter the table.
            result.text = this.tapTextSetting[textID].text;
            result.iconImage = this.tapTextSetting[textID].iconImage;
            // Copied as stored, for example "item_get" for GetItemHandle or "special" for
            // UseItemJugInRedWater.
            result.se = this.tapTextSetting[textID].se;
            // Copied as stored; the last entry of a chain, such as OnClickCrystalContinuation4,
            // gives false here.
            result.continuation = this.tapTextSetting[textID].continuation;
        }
        else
        {
            // Same five reads against the overseas table; this branch also runs when no language
            // has been set. A key that exists only in the Japanese table throws
            // KeyNotFoundException here.
            result.roomNumber = this.tapTextSetting_Overseas[textID].roomNumber;
            // Overseas text for the same key; for QuestClear this comes back together with se
            // "answer" and roomNumber 0.
            result.text = this.tapTextSetting_Overseas[textID].text;
            result.iconImage = this.tapTextSetting_Overseas[textID].iconImage;
            result.se = this.tapTextSetting_Overseas[textID].se;
            // As in the Japanese branch, the final entry of a chain gives false, for example
            // GetItemCard2Continuation1 after GetItemCard2.
            result.continuation = this.tapTextSetting_Overseas[textID].continuation;
        }

        // The result is not cached, so each call creates a new object even for the same key; two
        // calls with one key return equal but separate objects.
        return result;
    }
}

/// <summary>
/// Plain data holder with public fields and no constructor. It serves both as a table entry and as
/// the copy returned by GetTapTextData. Its fields start as null, 0 and false until they are
/// assigned.
/// </summary>
public class TapTextSettingBase
{
    /// <summary>
    /// Key of the entry; it is set only on copies returned by GetTapTextData and stays null on the
    /// entries stored in the tables.
    /// </summary>
    public string id;
    /// <summary>
    /// 0 for the quest result entries and 1 to 6 for the room entries in the tables; nothing in
    /// this file reads it beyond copying.
    /// </summary>
    public int roomNumber;
    /// <summary>
    /// Line shown for the tap, in the language of the table it was copied from.
    /// </summary>
    public string text;
    /// <summary>
    /// Icon name, such as ChesyaCat, Clock or WhiteCatKomari. In both tables every entry whose se
    /// is item_get has an empty string here.
    /// </summary>
    public string iconImage;
    /// <summary>
    /// Sound name. The values used in the tables are answer, hazure, item_get, special, cutting and
    /// the empty string.
    /// </summary>
    public string se;
    /// <summary>
    /// True when another entry follows in the same chain; false closes a chain and is also the
    /// value for every single standalone entry.
    /// </summary>
    public bool continuation;
}
