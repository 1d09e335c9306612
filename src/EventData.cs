using UnityEngine;

//【注意点】
//jsonのキー名とまったく同じ名前のフィールドを用意する

[System.Serializable]
public class EventData
{
    // サウンドファイル名(path)
    public string data;
    // クリック待ち
    public bool clickWaitFlag;
    // アイテム取得
    public bool itemGet;
    /// <summary>
    /// Fields are filled by name, so a misspelt field stays at its default value.
    /// </summary>
    public int getItemNumber;
}
