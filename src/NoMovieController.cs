/*
 * Popup saying that no video is available right now. On activation it fills its Text child with
 * Japanese text when Initializer.language is exactly "Japanese", and with Chinese text for every
 * other value. Hide removes the popup by destroying its GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NoMovieController : LayoutController
{
    private static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void View()
    {

    }

    public void Hide()
    {
        Destroy(this.gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(this.gameObject);
        popupGO = ObjectController.ObjectGO;

        var descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        if(Initializer.language != "Japanese")
        {
            descriptionText.text = "目前没有可以看的视频\n请稍后再试试喵";
        }
        else
        {
            descriptionText.text = "ただいま見れる動画はありません\n時間をおいてから\n再度お試しください";
        }

        yield return null;
    }
}
