/*
 * Wraps PlayerPrefs as a static save store. Progress flags are kept under their own names, while
 * item counts, a play counter and puzzle answer slots are kept under keys built from a prefix and
 * a number. Booleans are stored as the ints 1 and 0 through GetBool and SetBool, and a key never
 * written reads as 0 or false. The static fields at the top hold session state in memory only and
 * are not saved.
 */
using UnityEngine;

public class UserData : MonoBehaviour
{
	/// <summary>
	/// The currently selected item, kept in memory only, so it starts again at 0 when the app
	/// restarts.
	/// </summary>
	public static int selectedItem;
	public static bool isDetail = false;
	public static bool isDetail2 = false;
    public static int nowRoomNumber = 0;


    public static bool GetFlag(string progress)
    {
        // An unset flag reads false, since the default passed down is false.
        return GetBool(progress, false);
    }

    public static void SetFlag(string progress, bool flag = true)
    {
        SetBool(progress, flag);
    }

    //intを取得
    public static int GetInt(string name)
    {
        return PlayerPrefs.GetInt(name);
    }

    //intを設定
    public static void SetInt(string name, int number)
    {
        PlayerPrefs.SetInt(name, number);
    }

    //アイテムの格納番号を指定して所持数を取得
    public static int GetItemNumber(int itemBagNumber)
    {
        // The key is the prefix plus the slot number, e.g. slot 3 reads Item3; an empty slot
        // returns 0.
        return PlayerPrefs.GetInt("Item" + itemBagNumber);
    }

    //アイテムの格納番号を指定して所持数を設定
    public static void SetItemNumber(int itemBagNumber, int itemNumber)
    {
        PlayerPrefs.SetInt("Item" + itemBagNumber, itemNumber);
    }

    //プレイ回数を取得
    public static int GetPlayCount()
    {
        return PlayerPrefs.GetInt("PlayCount");
    }

    //プレイ回数を加算
    public static void SetPlayCount()
    {
        // Reads, adds one and writes back, so a first call stores 1.
        int playCount = GetPlayCount ();
        playCount += 1;
        PlayerPrefs.SetInt("PlayCount",playCount);
    }

    public static bool IsGetNoReviewPopup()
    {
        return GetBool("GetNoReviewPopup", false);
    }

    public static void SetGetNoReviewPopup(bool flag = true)
    {
        SetBool("GetNoReviewPopup", flag);
    }

    //Enviromentquestを取得
    public static int GetBookShelfQuestAnswer(int number)
    {
        return PlayerPrefs.GetInt("BookShelfQuestNumber" + number);
    }

    //Enviromentquestを設定
    public static void SetBookShelfQuestAnswer(int number, int count)
    {
        PlayerPrefs.SetInt("BookShelfQuestNumber" + number, count);
    }

    //壁を取得
    public static bool GetWallQuestAnswer(int number)
    {
        return GetBool("WallQuestAnswer" + number, false);
    }

    //壁を設定
    public static void SetWallQuestAnswer(int number,bool flag)
    {
        SetBool("WallQuestAnswer" + number,flag);
    }

    //箱を取得
    public static int GetWoodBoxQuestAnswer(string type, int number)
    {
        // The type text sits between the prefix and the number, e.g. type A and number 2 give
        // WoodBoxQuestNumber_A2.
        return PlayerPrefs.GetInt("WoodBoxQuestNumber_" + type + number);
    }

    //箱を設定
    public static void SetWoodBoxQuestAnswer(string type, int number, int count)
    {
        PlayerPrefs.SetInt("WoodBoxQuestNumber_" + type + number, count);
    }

    //Enviromentquestを取得
    public static int GetSmallBoxQuestAnswer(int number)
    {
        return PlayerPrefs.GetInt("SmallBoxQuestNumber" + number);
    }

    //Enviromentquestを設定
    public static void SetSmallBoxQuestAnswer(int number, int count)
    {
        PlayerPrefs.SetInt("SmallBoxQuestNumber" + number, count);
    }

    //Enviromentquestを取得
    public static int GetCaseQuestAnswer(int number)
    {
        return PlayerPrefs.GetInt("CaseQuestNumber" + number);
    }

    //Enviromentquestを設定
    public static void SetCaseQuestAnswer(int number, int count)
    {
        PlayerPrefs.SetInt("CaseQuestNumber" + number, count);
    }

    //Enviromentquestを取得
    public static int GetSafeQuestAnswer(int number)
    {
        return PlayerPrefs.GetInt("SafeQuestNumber" + number);
    }

    //Enviromentquestを設定
    public static void SetSafeQuestAnswer(int number, int count)
    {
        PlayerPrefs.SetInt("SafeQuestNumber" + number, count);
    }

    private static bool GetBool(string key, bool defalutValue)
    {
        int defVal = 0;
        if (defalutValue)
        {
            defVal = 1;
        }
        // Any stored value other than 1, such as 2 or -1, reads as false; only a missing key falls
        // back to the default.
        int val = PlayerPrefs.GetInt(key, defVal);
        return val == 1;
    }

    private static void SetBool(string key, bool value)
    {
        int val = 0;
        if (value)
        {
            val = 1;
        }

        // Writes 1 for true and 0 for false, the only values GetBool expects.
        PlayerPrefs.SetInt(key, val);
    }
}
