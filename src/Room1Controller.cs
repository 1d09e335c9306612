/*
 * Controls the first room's main view and its progression flags. Clicks open the card-puzzle and
 * floor close-ups, take the handle from the first closed door, talk to the cat, and use item 3 on
 * the second door. Once the key flag is set, the open door leads to room 2. ChangeImagesByFlag
 * swaps paired objects from flags set both here and by the close-up controllers, such as
 * UseItemHandle and UseItemCard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room1Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    GameManager gameManager;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;
        ObjectController.GetAllGameObject(this.gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("N");
        // Stores the room number both in memory and as nowStageNumber before ChangeRoom reads
        // nowRoomNumber.
        ClickEvent.SetOnClickEvent(roomGO["DoorOpen"], () => { UserData.nowRoomNumber = 2; UserData.SetInt("nowStageNumber", 2); gameManager.ChangeRoom(UserData.nowRoomNumber); });
        // Once the card puzzle is cleared, the table no longer opens its close-up.
        ClickEvent.SetOnClickEvent(roomGO["Table"], () => { if (UserData.GetFlag("R1CardQuestClear")) return; gameManager.ShowDetail("R1CardQuest"); });
        ClickEvent.SetOnClickEvent(roomGO["FloorObject"], () => { gameManager.ShowDetail("R1Floor"); });
        ClickEvent.SetOnClickEvent(roomGO["DoorClose1"], () => { GetItemHandle(); });
        ClickEvent.SetOnClickEvent(roomGO["Body"], () => { OnClickChesyaCat(); });
        // Until the key is used, each click tries UseItemKey; afterwards clicks go to OnClickDoor.
        ClickEvent.SetOnClickEvent(roomGO["DoorClose2"], () => { if (!UserData.GetFlag("UseItemKey")) { UseItemKey(); } else { OnClickDoor(); } });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("GetItemHandle"))
        {
            roomGO["DoorClose1"].SetActive(false);
            roomGO["DoorClose2"].SetActive(true);
        }

        if (UserData.GetFlag("UseItemHandle"))
        {
            roomGO["Hole1"].SetActive(false);
            roomGO["Hole2"].SetActive(true);
        }

        if (UserData.GetFlag("UseItemCard"))
        {
            roomGO["Card1"].SetActive(false);
            roomGO["Card2"].SetActive(true);
        }

        if (UserData.GetFlag("R1CardQuestClear"))
        {
            roomGO["WallCat"].SetActive(false);
            roomGO["ChesyaCatObject"].SetActive(true);
        }

        // Must stay after the GetItemHandle block, which turns DoorClose2 on. In the other order
        // the closed door would reappear after the key is used.
        if (UserData.GetFlag("UseItemKey"))
        {
            roomGO["DoorClose2"].SetActive(false);
            roomGO["DoorOpen"].SetActive(true);
        }
    }

    private void GetItemHandle()
    {
        if (UserData.GetFlag("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(1);
        UserData.SetFlag("GetItemHandle", true);
        gameManager.ShowTapText("GetItemHandle");
        ChangeImagesByFlag();
    }

    private void OnClickChesyaCat()
    {
        // Once GetItemKey is set, the alternate line is shown and the OnClickChesyaCat flag is not
        // written again.
        if (UserData.GetFlag("GetItemKey"))
        {
            gameManager.ShowTapText("OnClickChesyaCat2");
            return;
        }
        UserData.SetFlag("OnClickChesyaCat", true);
        gameManager.ShowTapText("OnClickChesyaCat");
    }

    /// <summary>
    /// Does not refresh the images, so the door shows as open only after the next click runs
    /// OnClickDoor.
    /// </summary>
    private void UseItemKey()
    {
        if (UserData.selectedItem != 3)
        {
            gameManager.ShowTapText("UseItemKeyBefore");
            return;
        }
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemKey", true);
        Sound.PlaySE("key_open");
    }

    private void OnClickDoor()
    {
        Sound.PlaySE("door_open");
        ChangeImagesByFlag();
    }
}
