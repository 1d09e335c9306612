/*
 * Runs the pond close-up opened as a second-level detail. A close button leaves it, and the water
 * spot accepts items in two stages. With item 13 selected, the first water click consumes it and
 * grants item 14. After that, the same spot reacts only to item 19, which sets ShowScrew and swaps
 * the water for the clock image. The screw then fades in through DOTween and can be picked up as
 * item 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailPondController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    GameManager gameManager;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail2 = true;
        ObjectController.GetAllGameObject(this.gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("");
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => { gameManager.HideDetail2(); Sound.PlaySE("pyoko"); });
        // Branches on UseItemJug: until it is set, clicks go to UseItemJug, and afterwards every
        // click goes to UseItemClock.
        ClickEvent.SetOnClickEvent(roomGO["WaterCollider"], () => { if (!UserData.GetFlag("UseItemJug")){UseItemJug();}else{UseItemClock(); }});
        ClickEvent.SetOnClickEvent(roomGO["Screw"], () => { GetItemScrew(); });
        // Cleared on every activation, so the clock image is not shown and the water spot is
        // clickable again each time the view opens. ShowScrew stays set, so the screw still
        // appears.
        UserData.SetFlag("UseItemClock", false);
        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemClock"))
        {
            roomGO["WaterCollider"].SetActive(false);
            roomGO["Clock"].SetActive(true);
        }

        if (UserData.GetFlag("ShowScrew"))
        {
            roomGO["Screw"].SetActive(true);

            // Called every time flags are applied while ShowScrew is set, including after the
            // screw has been picked up.
            ScrewAnimation();
        }

        // Must follow the ShowScrew block, which turns the screw on; in the other order a
        // collected screw would reappear.
        if (UserData.GetFlag("GetItemScrew"))
        {
            roomGO["Screw"].SetActive(false);
        }
    }

    private void UseItemJug()
    {
        if (UserData.selectedItem != 13) return;
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemJug", true);

        GetItemJugInWater();
    }

    private void GetItemJugInWater()
    {
        if (UserData.GetFlag("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(14);
        UserData.SetFlag("GetItemJugInWater", true);
      gameManager.ShowTapText("GetItemJugInWater");
    }

    private void UseItemClock()
    {
        if (UserData.selectedItem != 19) return;
      // Passes false to UseItem, unlike the other item uses in this view, which pass true.
      gameManager.UseItem(false);
      UserData.SetFlag("UseItemClock", true);
      UserData.SetFlag("ShowScrew", true);
      gameManager.ShowTapText("UseItemClock");
        ChangeImagesByFlag();
    }
    
    private void ScrewAnimation()
    {
        var spRen = roomGO["Screw"].GetComponent<SpriteRenderer>();
        // DOFade tweens the sprite alpha from its current value to 1 over 2 seconds.
        spRen.DOFade(1f, 2f);
    }

    private void GetItemScrew()
    {
        if (UserData.GetFlag("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        // When the inventory is full the screw stays in place and no flag is set, so it can still
        // be taken later.
        gameManager.GetItem(20);
        UserData.SetFlag("GetItemScrew", true);
        gameManager.ShowTapText("GetItemScrew");
        ChangeImagesByFlag();
    }
}
