/*
 * Holds two fixed hint tables, each keyed from 1 to 14, and serves them to a paged hint list. One
 * table holds Japanese text and the other holds Chinese text for every other system language.
 * GetHintData returns a copy of one hint, GetHintDataList returns a page of seven hints, and the
 * static GetMaxPage says how many such pages exist. The language is read from
 * Initializer.language, so Initializer must have run first; until then it is null and the overseas
 * table is used. Both tables must share the same keys, since paging is counted on the Japanese
 * table only.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Instance methods read only the static tables, so every component instance sees the same data.
/// </summary>
public class HintSetting : MonoBehaviour
{
    /// <summary>
    /// hintID must be a key of the table for the current language; any other value makes the
    /// dictionary lookup throw KeyNotFoundException.
    /// </summary>
    public HintSettingBase GetHintData(int hintID)
    {
        // The result is a fresh object with the three strings copied in, so callers can change it
        // without touching the table.
        HintSettingBase hintSettingBase = new HintSettingBase();
        // Compares against the SystemLanguage name that Initializer stores, so only the exact text
        // Japanese picks this table.
        if (Initializer.language == "Japanese")
        {
            // Fields are copied one by one, so a new field on HintSettingBase must be added here
            // and in the else branch as well.
            hintSettingBase.hintTitle = hintSetting[hintID].hintTitle;
            hintSettingBase.hintDetail = hintSetting[hintID].hintDetail;
            hintSettingBase.hintMoreDetail = hintSetting[hintID].hintMoreDetail;
        }else
        {
            // Any other language, including a null language before Initializer has run, falls
            // through to the overseas table.
            hintSettingBase.hintTitle = hintSetting_Overseas[hintID].hintTitle;
            hintSettingBase.hintDetail = hintSetting_Overseas[hintID].hintDetail;
            hintSettingBase.hintMoreDetail = hintSetting_Overseas[hintID].hintMoreDetail;
        }
        
        return hintSettingBase;
    }

    /// <summary>
    /// Pages are numbered from 1 and each holds seven hints; the result maps each hint key to the
    /// table's own entry object, not a copy.
    /// </summary>
    public Dictionary<int, HintSettingBase> GetHintDataList(int page)
    {
        // First key of the page: page 1 starts at 1, page 2 at 8 (2 * 7 - 6).
        int start = page * 7 - 6;

        // Copies the chosen table's entries into a working dictionary that holds the same
        // HintSettingBase references.
        Dictionary<int, HintSettingBase> hintSettingData = new Dictionary<int, HintSettingBase>();
        if (Initializer.language == "Japanese")
        {
            foreach (var item in hintSetting)
            {
                // Keys are kept as they are, so the working dictionary has exactly the table's
                // keys and count.
                hintSettingData[item.Key] = item.Value;
            }
            
        }else
        {
            foreach (var item in hintSetting_Overseas)
            {
                hintSettingData[item.Key] = item.Value;
            }
        }

        // Keys in the result keep their table numbers, e.g. page 2 maps keys 8 to 14, not 0 to 6.
        Dictionary<int, HintSettingBase> returnHintList = new Dictionary<int, HintSettingBase>();

        // Walks up to seven consecutive keys, start through start + 6.
        for (int i = start; i <= start + 6; i++)
        {
            // Uses the entry count as the last key, which holds only while keys run from 1 to
            // Count without gaps. With 14 hints, page 2 covers 8 to 14, and page 3 starts at 15
            // and returns empty.
            if (i > hintSettingData.Count)
            {
                break;
            }
            // Page 0 or below gives keys under 1, which are absent, so this lookup throws
            // KeyNotFoundException.
            returnHintList[i] = hintSettingData[i];
        }
        // A page past the end yields an empty dictionary rather than null.
        return returnHintList;
    }

    //ヒントページ編成
    public static int GetMaxPage()
    {
        // Counts only the Japanese table whatever the language, so the overseas table must hold
        // the same number of hints for the page count to fit it.
        int DataCount;
        Dictionary<int, HintSettingBase> hintSettingData = new Dictionary<int, HintSettingBase>();
        foreach (var item in hintSetting)
        {
            hintSettingData[item.Key] = item.Value;
        }
        
        DataCount = hintSettingData.Count;
        // Rounds up to whole pages of seven: 14 hints give 2 pages, 15 would give 3, and an empty
        // table gives 0.
        if (DataCount % 7 == 0)
        {
            // Exact multiple, e.g. 14 / 7 gives 2 pages with no partial page.
            DataCount = DataCount / 7;
        }
        else 
        {
            // Integer division drops the remainder, so one page is added for the leftover hints,
            // e.g. 10 / 7 + 1 = 2.
            DataCount = DataCount / 7 + 1;
        }
        return DataCount;
    }

    /// <summary>
    /// Hints shown for every language other than Japanese; keys must run from 1 upward without gaps
    /// for the paging above.
    /// </summary>
    private static Dictionary<int, HintSettingBase> hintSetting_Overseas = new Dictionary<int, HintSettingBase>()
    {
                    {1,
                    new HintSettingBase()
                    {
                        hintTitle = "开始要做的事情",
                        hintDetail = "地上有两个孔洞。试着用什么打开它吧。",
                        hintMoreDetail = "门的把手可以作为道具获得。"
                    }},
                    {2,
                    new HintSettingBase()
                    {
                        hintTitle = "桌子上的卡片",
                        hintDetail = "使用从地板下获得的卡片可以解谜。地板下的「按照顺序吃掉」是提示。",
                        hintMoreDetail = "从墙壁上柴郡猫的画可以看出，答案是按照「糖果」「饮料」「甜甜圈」「钥匙」的顺序点击卡片。"
                    }},
                    {3,
                    new HintSettingBase()
                    {
                        hintTitle = "进入发光的空间之后",
                        hintDetail = "试着点击绘有鸟巢的书。得到「魔法的茶勺」后，认真听一下花朵们说的事情。",
                        hintMoreDetail = "在魔法的茶勺被选择的状态下点击桌子上的物品，使之颜色改变为「茶杯里红色的茶」「蓝色的花」「粉色的蛋糕」"
                    }},
                    {4,
                    new HintSettingBase()
                    {
                        hintTitle = "火柴的使用方法",
                        hintDetail = "解开茶会的谜题后，壶里会出现一只小老鼠并交给你一根「火柴」。试着对水池上绘有火柴盒的书使用。",
                        hintMoreDetail = "对着桌子上方的油灯使用被点燃的火柴。"
                    }},
                    {5,
                    new HintSettingBase()
                    {
                        hintTitle = "破损的扑克牌",
                        hintDetail = "对着绘有扑克牌的画使用。谜题的提示是扑克牌破损的地方。",
                        hintMoreDetail = "按照顺序点击四周的曲奇。答案是「左下、右上、左上、右下」"
                    }},
                    {6,
                    new HintSettingBase()
                    {
                        hintTitle = "使用粉色油漆的地方",
                        hintDetail = "油漆桶上画着什么呢？",
                        hintMoreDetail = "油漆桶上的图案和巨大书本左面的蔷薇图案相似。试试对着它使用。"
                    }},
                    {7,
                    new HintSettingBase()
                    {
                        hintTitle = "色子的画",
                        hintDetail = "从桌子上的糖罐里拿到色子。对着画中的凹陷处使用。谜题的提示是涂了粉色油漆后的巨大书本。",
                        hintMoreDetail = "答案是「左上:1」「左下:2」「右上:4」「右下:3」"
                    }},
                    {8,
                    new HintSettingBase()
                    {
                        hintTitle = "钥匙书的使用方法",
                        hintDetail = "书籍会收到哪里？",
                        hintMoreDetail = "巨大书本的右边页面画着一个书架。书架上有一本书的间隙，试着在这里使用钥匙书。"
                    }},
                    {9,
                    new HintSettingBase()
                    {
                        hintTitle = "画着木箱的画",
                        hintDetail = "仔细看花朵上面的画，侧面有四个螺丝。需要螺丝刀。试着在有很多时钟的房间里寻找一下吧。",
                        hintMoreDetail = "螺丝刀在壶上方的时钟的中心。"
                    }},
                    {10,
                    new HintSettingBase()
                    {
                        hintTitle = "得到了水壶的话",
                        hintDetail = "对兔子使用奶壶后可以从桌子上获得「不思议的水壶」。有巨型书本的房间中有水池，在水池中用水壶装水。",
                        hintMoreDetail = "柴郡猫说的红蔷薇是指时钟之屋里的壶。试着对壶使用。"
                    }},
                    {11,
                    new HintSettingBase()
                    {
                        hintTitle = "把白蔷薇变成红色",
                        hintDetail = "哪里还没有红色的水呢？",
                        hintMoreDetail = "对着壶里红色的水使用不思议的水壶。然后再对白色的蔷薇花使用。"
                    }},
                    {12,
                    new HintSettingBase()
                    {
                        hintTitle = "蔷薇花门的谜题",
                        hintDetail = "蔷薇花左右各有三朵。和它数量相似的是什么呢？",
                        hintMoreDetail = "是壶旁边的扑克牌。答案是「左上:蓝」「左中:蓝」「左下:红」「右上:黑」「右中:蓝」「右下:黑」"
                    }},
                    {13,
                    new HintSettingBase()
                    {
                        hintTitle = "巨大时钟的移动方法",
                        hintDetail = "将「黑桃枪」交给扑克牌士兵后得到「巨大钟表的分针」。对着巨大的钟表使用后，地面上会掉落「刀和叉子」。对桌子上的水果派使用。",
                        hintMoreDetail = "从水果派处得到「悲伤的怀表」，然后到水池处使用。从水池里得到「玻璃的发条」，再对巨大的钟表使用发条。"
                    }},
                    {14,
                    new HintSettingBase()
                    {
                        hintTitle = "巨大钟表之谜",
                        hintDetail = "对巨大钟表表盘上的圆形凹陷使用玻璃发条后会得到谜题。",
                        hintMoreDetail = "从道具悲伤的怀表处获得答案。答案是「1145」和「2345」。"
                    }},
};

/// <summary>
/// Japanese hints, and the table GetMaxPage counts; its keys must match the overseas table's.
/// </summary>
private static Dictionary<int, HintSettingBase> hintSetting = new Dictionary<int, HintSettingBase>()
{
                    {1,
                    new HintSettingBase()
                    {
                        hintTitle = "始めにやる事",
                        hintDetail = "床に2つの穴があります。何かを使って開けましょう。",
                        hintMoreDetail = "扉の「ドアノブ」がアイテムとして入手する事ができます。"
                    }},
                    {2,
                    new HintSettingBase()
                    {
                        hintTitle = "テーブルの上のカード",
                        hintDetail = "床下から入手した「カード」を使用すると謎ができます。床下にあった「順番にめしあがれ」がヒントです。",
                        hintMoreDetail = "壁のチェシャ猫の絵から、答えは「キャンディ」「ドリンク」「ドーナツ」「鍵」の順番でタップします。"
                    }},
                    {3,
                    new HintSettingBase()
                    {
                        hintTitle = "光の空間に入った後",
                        hintDetail = "鳥の巣が描かれた本をタップしましょう。「魔法のティースプーン」を手に入れたら、花たちの言っている事をしっかり聞きましょう。",
                        hintMoreDetail = "魔法のティースプーンを選択した状態でテーブルにある「ティーカップを赤茶」「花を青」「ケーキをピンク」にタップして色を変えましょう。"
                    }},
                    {4,
                    new HintSettingBase()
                    {
                        hintTitle = "マッチの使い方",
                        hintDetail = "お茶会の謎を解くと、ポットからネズミが顔を出し「マッチ棒」をくれます。池の上にある本のマッチ箱に使いましょう。",
                        hintMoreDetail = "火の着いたマッチ棒を、机の上のランプに使いましょう。"
                    }},
                    {5,
                    new HintSettingBase()
                    {
                        hintTitle = "破れたトランプ",
                        hintDetail = "トランプの絵画に使用しましょう。謎のヒントは破れたトランプの場所です。",
                        hintMoreDetail = "四方のクッキーを順番にタップします。答えは、「左下・右上・左上・右下」になります。"
                    }},
                    {6,
                    new HintSettingBase()
                    {
                        hintTitle = "ピンクのペンキを使う場所",
                        hintDetail = "ペンキのバケツには何が描かれていますか？",
                        hintMoreDetail = "大きな本の左に描かれたバラと類似しています。使ってみましょう。"
                    }},
                    {7,
                    new HintSettingBase()
                    {
                        hintTitle = "サイコロの絵画",
                        hintDetail = "テーブルのシュガーポットから、サイコロを入手します。絵画の窪みに使いましょう。謎のヒントは、ピンクのペンキを使用した後の大きな本です。",
                        hintMoreDetail = "答えは「左上：1」「左下：2」「右上：4」「右下：3」です"
                    }},
                    {8,
                    new HintSettingBase()
                    {
                        hintTitle = "カギの本の使い方",
                        hintDetail = "本は何処に片付けますか？",
                        hintMoreDetail = "大きな本の右ページに本棚が描かれています。1冊分の隙間があるので、ここに使いましょう。"
                    }},
                    {9,
                    new HintSettingBase()
                    {
                        hintTitle = "木の箱の絵画",
                        hintDetail = "花の上にある絵画です。よく見るとビスが側面にあります。ドライバーが必要です。時計が沢山ある部屋を探しましょう。",
                        hintMoreDetail = "壺の上にある時計の中心から、ドライバーを入手できます。"
                    }},
                    {10,
                    new HintSettingBase()
                    {
                        hintTitle = "水差しを手に入れたら",
                        hintDetail = "ミルクピッチャーをウサギに使用して机から手に入れる「不思議な水差し」。まずは大きな本のある池に使って水をくみましょう。",
                        hintMoreDetail = "チェシャ猫のいっている赤いバラは、時計の部屋にある壺です。ここに使いましょう。"
                    }},
                    {11,
                    new HintSettingBase()
                    {
                        hintTitle = "白バラを赤くするには",
                        hintDetail = "赤い水がどこかにないですか？",
                        hintMoreDetail = "不思議な水差しを壺に入った赤い水に使いましょう。これを白バラに使います"
                    }},
                    {12,
                    new HintSettingBase()
                    {
                        hintTitle = "バラの扉の謎",
                        hintDetail = "バラは左右に3つずつあります。同じような配置の物は？",
                        hintMoreDetail = "壺の横のトランプです。答えは「左上：青」「左中：青」「左下：赤」「右上：黒」「右中：青」「右下：黒」"
                    }},
                    {13,
                    new HintSettingBase()
                    {
                        hintTitle = "巨大時計の動かし方",
                        hintDetail = "「スペードの槍」をトランプ兵に渡して「巨大時計の長針」を入手。巨大時計に使用すると、床に「ナイフとフォーク」が落ちます。テーブルのタルトに使いましょう。",
                        hintMoreDetail = "タルトから「悲しい懐中時計」を入手したら、巨大な本の池に使います。池に出現した「ガラスのゼンマイ」を手に入れ、これを巨大時計に使います。"
                    }},
                    {14,
                    new HintSettingBase()
                    {
                        hintTitle = "巨大時計の謎",
                        hintDetail = "ガラスのゼンマイを巨大時計の盤面にある丸い窪みに使用すると謎ができるようになります。",
                        hintMoreDetail = "アイテムの悲しい懐中時計の時刻から、答えは「1145」と「2345」が答えになります。"
                    }}
};
}

/// <summary>
/// Plain holder for one hint's three texts; GetHintData copies these fields, while GetHintDataList
/// and the tables share instances.
/// </summary>
public class HintSettingBase
{
    public string hintTitle;
    public string hintDetail;
    public string hintMoreDetail;
}
