/*
 * Drives a room close-up. On activation it collects the named child objects, hides them, wires
 * click handlers, and then re-shows objects according to saved UserData flags. Clicking the match
 * spot with item 5 selected consumes it and grants item 6. Clicking the left page with item 8
 * selected consumes it and swaps the page for its painted image. Handlers record a flag first and
 * then call ChangeImagesByFlag, so what is visible is rebuilt from flags rather than kept in
 * fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailLeftR2Controller : LayoutController
{
    /// <summary>
    /// Name-to-object lookup filled from ObjectController.ObjectGO in OnActiveLayout. It is static,
    /// so every instance of this class reads whichever set was loaded last.
    /// </summary>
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

        ClickEvent.SetOnClickEvent(roomGO["PondCollider"], () => { gameManager.ShowDetailPop("Pond"); });
        ClickEvent.SetOnClickEvent(roomGO["BookMatch"], () => { UseItemMatch(); });
        ClickEvent.SetOnClickEvent(roomGO["BookLeftPage"], () => { UseItemPaint(); });

        // Applied last so that objects turned on by saved flags are not undone by the
        // HideDictionary call above.
        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemPaint"))
        {
            roomGO["BookLeftPage"].SetActive(false);
            roomGO["BookLeftPaint"].SetActive(true);
        }

        if (UserData.GetFlag("ShowScrew"))
        {
            roomGO["Screw"].SetActive(true);
        }

        // Checked after ShowScrew so that a screw that has already been taken stays hidden, even
        // though ShowScrew is still set.
        if (UserData.GetFlag("GetItemScrew"))
        {
            roomGO["Screw"].SetActive(false);
        }
    }

    private void UseItemMatch()
    {
        if (UserData.selectedItem != 5) return;
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemMatch", true);

        GetItemFire();
    }

    private void GetItemFire()
    {
        // When ItemMax is on, nothing is granted and no flag is set here. The caller has already
        // run UseItem and set UseItemMatch before this check.
        if (UserData.GetFlag("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(6);
        UserData.SetFlag("GetItemFire", true);
        gameManager.ShowTapText("GetItemFire");
        ChangeImagesByFlag();
    }

    private void UseItemPaint()
    {
        if (UserData.selectedItem != 8) return;
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemPaint", true);
        Sound.PlaySE("splash");

        ChangeImagesByFlag();
    }
}
