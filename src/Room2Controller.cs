/*
 * Sets up the overview of the second room: it logs an analytics event, makes the left and right
 * colliders open their detail views, and redraws from flags. On entry it also turns half-finished
 * states into finished ones, changing OnClickBookNest into EggDropEnd and UseItemBook into
 * ChangeDoor. As a result, the right detail view opens later with the egg landed and the door
 * already in place, with no animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class Room2Controller : LayoutController
{
    private GameManager gameManager;
    /// <summary>
    /// A static field of its own, separate from the detail controller's table, and reassigned on
    /// every activation.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        Analytics.CustomEvent("Room2");
        UserData.isDetail = false;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        gameManager.SetArrow("R");

        // 左詳細
        ClickEvent.SetOnClickEvent(roomGO["LeftCollider"], () =>
        {
            gameManager.ShowDetail("LeftR2");
        });

        // 右詳細
        ClickEvent.SetOnClickEvent(roomGO["RightCollider"], () =>
        {
            gameManager.ShowDetail("RightR2");
        });

        // 鳥の巣を押した状態なら
        if (UserData.GetFlag("OnClickBookNest"))
        {
            // Later openings of the detail view read this flag, hide the egg and stop its
            // animator.
            UserData.SetFlag("EggDropEnd", true);
        }

        // 本棚に本を使っている状態なら
        if (UserData.GetFlag("UseItemBook"))
        {
            UserData.SetFlag("ChangeDoor", true);
        }

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによって画像を変更する
    /// </summary>
    private void ChangeImagesByFlag() {
        // 鳥の巣
        if (UserData.GetFlag("OnClickBookNest"))
        {
            roomGO["BookNest1"].SetActive(false);
            roomGO["BookNest2"].SetActive(true);
            roomGO["EggDrop"].SetActive(true);
        }

        // 絵
        if (UserData.GetFlag("UseItemPaint"))
        {
            roomGO["LeftPage"].SetActive(false);
            roomGO["LeftPaint"].SetActive(true);
        }
        // 別世界に続く扉
        if (UserData.GetFlag("ChangeDoor"))
        {
            roomGO["RightShelf"].SetActive(false);
            roomGO["RightDoor"].SetActive(true);
        }

        // ネジ
        if (UserData.GetFlag("ShowScrew")) {
            roomGO["Screw"].SetActive(true);
        }
        // Checked after ShowScrew, so a screw that has been taken stays hidden even though
        // ShowScrew is still set.
        if (UserData.GetFlag("GetItemScrew")) {
            roomGO["Screw"].SetActive(false);
        }
    }
}
