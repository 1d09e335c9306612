/*
 * Handles a floor close-up with a hole, a lid and a card. Item 1 must be used on the hole before
 * the lid can be opened. Opening the lid hides the cover object and exposes a card that grants
 * item 2 and then hides itself. Each successful handler writes its flag to UserData and calls
 * ChangeImagesByFlag, so reopening the view rebuilds the same state from those flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailR1FloorController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    GameManager gameManager;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(this.gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("");
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => { gameManager.HideDetail(); Sound.PlaySE("pyoko"); });
        ClickEvent.SetOnClickEvent(roomGO["Hole"], () => { UseItemHandle(); });
        ClickEvent.SetOnClickEvent(roomGO["Lid"], () => { OnClickFloorLid(); });
        ClickEvent.SetOnClickEvent(roomGO["Card"], () => { GetItemCard(); });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemHandle"))
        {
            roomGO["Hole"].SetActive(false);
            roomGO["Handle"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickFloorLid"))
        {
            roomGO["CloseObject"].SetActive(false);
        }

        if (UserData.GetFlag("GetItemCard"))
        {
            roomGO["Card"].SetActive(false);
        }
    }

    private void UseItemHandle()
    {
        // Any other selected item shows a hint and leaves the hole unchanged.
        if (UserData.selectedItem != 1)
        {
            gameManager.ShowTapText("UseItemHandleBefore");
            return;
        }
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemHandle", true);
        Sound.PlaySE("mono_in");

        ChangeImagesByFlag();
    }

    private void OnClickFloorLid()
    {
        // The lid stays shut until the handle flag is set, and it reuses the same hint text as the
        // hole.
        if (!UserData.GetFlag("UseItemHandle"))
        {
            gameManager.ShowTapText("UseItemHandleBefore");
            return;
        }
        UserData.SetFlag("OnClickFloorLid", true);

        ChangeImagesByFlag();
    }

    private void GetItemCard()
    {
        // When the inventory is full the card stays in place and no flag is set, so it can be
        // taken later.
        if (UserData.GetFlag("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(2);
        UserData.SetFlag("GetItemCard", true);
        gameManager.ShowTapText("GetItemCard");
        ChangeImagesByFlag();
    }
}
