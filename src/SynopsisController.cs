/*
 * Popup showing the story synopsis. For any language other than "Japanese", OnActiveLayout loads
 * an overseas texture atlas, replaces the Image child's sprite with PreviousImage at its native
 * size, and writes a Chinese synopsis. For Japanese it writes only the Japanese text and keeps the
 * existing image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SynopsisController : LayoutController
{
    private static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    private AtlasSprite atlasSprite;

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
            // The atlas must be created before SetImageOverseas, which reads it; the Japanese
            // branch never creates it.
            atlasSprite = new AtlasSprite("Images/Overseas/Other2_Texture_Overseas");
            SetImageOverseas();

            descriptionText.text = "好不容易从海贼船上逃出来的白猫\n\n和小老鼠君一起划船逃跑的路上又遇到了风暴。。。";
        }
        else
        {
            descriptionText.text = "海賊たちに勘違いをされ捕まってしまった白ねこ。 \n\n海賊船から無事に脱出したが、そこで出会ったねずみくんと一緒にボートで帰ろうと海を彷徨っていたら・・。";
        }

        yield return null;
    }

    private void SetImageOverseas(){
        var image = popupGO["Image"].GetComponent<Image>();
        image.sprite = atlasSprite.GetSprite("PreviousImage");
        image.SetNativeSize();
    }
}
