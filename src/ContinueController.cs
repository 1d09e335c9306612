/*
 * Confirmation popup shown when save data exists. OnActiveLayout fills in the message, Yes deletes
 * every PlayerPrefs entry and loads MangaScene, and No only closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ContinueController : LayoutController
{
    /// <summary>
    /// Static, so it is shared by all instances and replaced by ObjectController.ObjectGO on each
    /// activation.
    /// </summary>
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public ContinueController()
    {

    }

    /// <summary>
    /// 自分自身を消します
    /// </summary>
    public void Hide()
    {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        //子要素内にあるGameObjectのGOを取得する
        ObjectController.GetAllGameObject(this.gameObject);

        //子要素内にあるGameObjectのGOを取得する
        popupGO = ObjectController.ObjectGO;

        //ポップアップの中にある文章を代入
        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();

        // Only "Japanese" gets the Japanese message; every other language value gets the other
        // text.
        if (Initializer.language != "Japanese")
        {
            descriptionText.text = "重新开始的话，之前玩的存档就没了哦?";
        }
        else
        {
            descriptionText.text = "途中までの保存データがあります。\n最初から始める場合保存データは\n削除されます。\nよろしいですか？";
        }

        yield return null;
    }

    public void OnClickButtonYes()
    {
        Hide();
        // Destroy in Hide is deferred to the end of the frame, so the data wipe and the scene
        // change below still run.
        PlayerPrefs.DeleteAll();
        LayoutController.ChangeScene("MangaScene");
    }

    public void OnClickButtonNo()
    {
        Hide();
    }
}
