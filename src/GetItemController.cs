/*
 * Popup for a newly obtained item. OnActiveLayout collects the child objects, finds GameManager
 * and ItemSetting, and shows the sprite and name of item gameManager.popItemNumber. If that item
 * can be combined, tapping its image while the matching item is selected removes both items,
 * grants the combined item and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GetItemController : LayoutController
{
    /// <summary>
    /// Static and shared across instances; it is replaced by ObjectController.ObjectGO each time a
    /// layout activates.
    /// </summary>
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    GameManager gameManager;
    Room1Controller roomController;
    ItemSettingBase itemData;
    ItemSetting itemSetting;
    Image itemImage;
    TextMeshProUGUI itemName;
    TextMeshProUGUI itemText;
    int count = 0;

    public GetItemController()
    {

    }

    /// <summary>
    /// 手に入れたアイテムを見るボタン
    /// </summary>
    public void View(int _itemNumber)
    {

    }

    /// <summary>
    /// 自分自身を消します
    /// </summary>
    public void Hide()
    {
        // Hides the text area and clears showPopup so GameManager knows no popup is open.
        gameManager.GO["TextArea"].SetActive(false);
        gameManager.showPopup = false;
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        //子要素内にあるGameObjectのGOを取得する
        ObjectController.GetAllGameObject(this.gameObject);

        //子要素内にあるGameObjectのGOを取得する
        popupGO = ObjectController.ObjectGO;

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        itemSetting = GameObject.Find("ItemSetting").GetComponent<ItemSetting>();
        itemImage = popupGO["Item"].GetComponent<Image>();
        itemName = popupGO["ItemName"].GetComponent<TextMeshProUGUI>();
        ChangeImage(gameManager.popItemNumber);

        yield return null;
    }

    private void ChangeImage(int _itemNumber)
    {
        itemData = itemSetting.GetItemData(_itemNumber);
        // The sprite name is "ItemGet_" plus the number, so item 5 loads "ItemGet_5";
        // SetNativeSize then resizes the image to fit the sprite.
        itemImage.sprite = GameManager.iconAtlasSprite.GetSprite("ItemGet_" + _itemNumber);
        itemImage.SetNativeSize();
        itemName.text = itemData.itemName;
        if (itemData.isSynthesis)
        {
            // Only combinable items get a click handler; other items are display only.
            AddClickEvent();
        }
    }

    void AddClickEvent()
    {
        // Adds a new EventTrigger with a single PointerClick entry that routes to ItemSynthesis.
        EventTrigger trigger = popupGO["Item"].AddComponent<EventTrigger>();
        trigger.triggers = new List<EventTrigger.Entry>();
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((x) => { OnClickEvent(); });
        trigger.triggers.Add(entry);
    }

    private void OnClickEvent()
    {
        ItemSynthesis();
    }

    private void ItemSynthesis()
    {
        // Does nothing unless the selected item equals synthesisNumber; for example, an item with
        // synthesisNumber 7 combines only while selectedItem is 7.
        if (UserData.selectedItem != itemData.synthesisNumber)
        {
            return;
        }
        // Destroy is deferred, so the item changes below still run after Hide.
        Hide();
        gameManager.LostItem(itemData.itemNumber);
        gameManager.LostItem(itemData.synthesisNumber);
        gameManager.GetItem(itemData.completionNumber, true);
        UserData.SetFlag("ItemSynthesis" + itemData.completionNumber + "Get", true);
        // Stores the result number in popItemNumber, which OnActiveLayout reads when a popup next
        // opens.
        gameManager.popItemNumber = itemData.completionNumber;
        // Completion item 13 also shows the "GetItemBlowpipe" tap text.
        if (itemData.completionNumber == 13)
            gameManager.ShowTapText("GetItemBlowpipe");
    }
}
