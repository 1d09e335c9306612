/*
 * Popup asking the player to rate the app. OnActiveLayout fills the Text child in Japanese, or in
 * Chinese for any other language value. The review button opens the address from URL.GetStoreURL
 * and closes the popup. The don't-show button saves a flag through UserData.SetGetNoReviewPopup
 * before closing. Both buttons end in Hide, which destroys the popup object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ReviewController : LayoutController
{
    private static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    private AtlasSprite atlasSprite;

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
            descriptionText.text = "为了以后可以做出更好的作品\n请给我们评价一下喵";
        }
        else
        {
            descriptionText.text = "今後も楽しいアプリを\n提供していく為、\nアプリの評価をお願いします";
        }

        yield return null;
    }

    /// <summary>
    /// Replaces the picture and the three button sprites with ones from atlasSprite. It reads
    /// popupGO, so OnActiveLayout must have run first.
    /// </summary>
    private void SetImageOverseas(){
        var image = popupGO["Image"].GetComponent<Image>();
        image.sprite = atlasSprite.GetSprite("ReviewImage");
        var buttonReview = popupGO["ButtonReview"].GetComponent<Image>();
        buttonReview.sprite = atlasSprite.GetSprite("ButtonEvaluation");
        var buttonLater = popupGO["ButtonLater"].GetComponent<Image>();
        buttonLater.sprite = atlasSprite.GetSprite("ButtonLater");
        var buttonNotShow = popupGO["ButtonNotShow"].GetComponent<Image>();
        buttonNotShow.sprite = atlasSprite.GetSprite("ButtonNotShow");
    }

    public void OnClickButtonReview()
    {
        Application.OpenURL(URL.GetStoreURL());
        Hide();
    }

    public void OnClickButtonNotShow()
    {
        UserData.SetGetNoReviewPopup(true);
        Hide();
    }
    

}
