/*
 * Popup shown when no more items can be taken. On activation it finds its Text child and writes
 * the Japanese message when Initializer.language is exactly "Japanese", or the Chinese message for
 * any other value. Hide destroys the whole popup object, and View does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ItemMaxController : LayoutController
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
            descriptionText.text = "道具栏已满，拿不下了喵";
        }
        else
        {
            descriptionText.text = "アイテムがいっぱいで\n入手できません";
        }
        

        yield return null;
    }
}
