/*
 * Drives a close-up view of a bookshelf. On activation it gathers the view's objects by name,
 * wires click handlers for the door, the nest, the spoon and the shelf, and redraws everything
 * from saved UserData flags. Each handler sets a flag and then calls ChangeImagesByFlag, so the
 * flags decide what is shown and reopening the view restores the same state. Using the book starts
 * a timed chain: the flag is set and a flash sound plays, ChangeDoor runs after 1.5 s, the fades
 * take 1 s, and a redraw follows at 1.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DetailRightR2Controller : LayoutController
{
    private GameManager gameManager;
    private Animator eggDropAnimation;
    /// <summary>
    /// Static, and replaced by ObjectController.ObjectGO on every activation; looking up a name
    /// that is not in it throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Fetched only after roomGO is filled, because the lookup needs the nest object's entry.
        eggDropAnimation = roomGO["BookNest2Object"].GetComponent<Animator>();

        gameManager.SetArrow("");

        // 扉クリックで移動
        ClickEvent.SetOnClickEvent(roomGO["BookRightDoor"], () =>
        {
            UserData.nowRoomNumber = 5;
            gameManager.HideDetail();

        });

        // 鳥の巣クリック
        ClickEvent.SetOnClickEvent(roomGO["BookNest1"], () =>
        {
            OnClickBookNest();
        });

        // スプーンクリック
        ClickEvent.SetOnClickEvent(roomGO["Spoon"], () =>
        {
            if (gameManager.isAnimation) return;
            GetItemSpoon();
        });

        ClickEvent.SetOnClickEvent(roomGO["BookRightShelf"], () =>
        {
            if (gameManager.isAnimation) return;
            UseItemBook();
        });

        // Once the egg has landed, the animator is switched off so the drop no longer plays when
        // the view opens again.
        if (UserData.GetFlag("EggDropEnd")) {
            eggDropAnimation.enabled = false;
        }

        ChangeImagesByFlag();
        yield return null;
    }

    /// <summary>
    /// フラグによって画像を変更する
    /// </summary>
    public void ChangeImagesByFlag() {
        // 鳥の巣
        if (UserData.GetFlag("OnClickBookNest"))
        {
            roomGO["BookNest1"].SetActive(false);
            roomGO["BookNest2Object"].SetActive(true);
        }

        // 卵
        if (UserData.GetFlag("EggDropEnd"))
        {
            roomGO["Egg"].SetActive(false);
            roomGO["EggDropObject"].SetActive(true);
        }

        // アイテムスプーン
        if (UserData.GetFlag("GetItemSpoon"))
        {
            roomGO["Spoon"].SetActive(false);
        }

        // 本棚の本
        if (UserData.GetFlag("UseItemBook"))
        {
            roomGO["Book"].SetActive(true);
            roomGO["BookRightDoor"].SetActive(true);
        }

        // 別世界
        if (UserData.GetFlag("ChangeDoor"))
        {
            // Runs after the UseItemBook block, so when both flags are set, the book that block
            // showed ends up hidden.
            roomGO["Book"].SetActive(false);
            roomGO["BookRightShelf"].SetActive(false);
            // Full opacity is set directly, which covers the case where Room2Controller set
            // ChangeDoor and no fade ever ran.
            roomGO["BookRightDoor"].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// 鳥の巣を押したら
    /// </summary>
    private void OnClickBookNest()
    {
        UserData.SetFlag("OnClickBookNest", true);
        ChangeImagesByFlag();
        // Set before the trigger so that the spoon and shelf handlers return early through their
        // isAnimation checks.
        gameManager.isAnimation = true;
        EggDropAnimation();
    }

    /// <summary>
    /// 卵落下アニメーション
    /// </summary>
    private void EggDropAnimation() {
        eggDropAnimation.SetTrigger("EggDrop");
    }

    /// <summary>
    /// スプーンを押したら
    /// </summary>
    private void GetItemSpoon() {
        // With a full inventory nothing changes and no flag is set, so the spoon stays and can be
        // clicked again later.
        if (UserData.GetFlag("ItemMax")) {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(4, true);
        UserData.SetFlag("GetItemSpoon", true);
        gameManager.ShowTapText("GetItemSpoon");
        ChangeImagesByFlag();
    }

    /// <summary>
    /// 本棚の本を押したら
    /// </summary>
    private void UseItemBook()
    {
        // Any other selected item, or none, leaves the shelf unchanged.
        if (UserData.selectedItem != 10) return;
        // タップが正解
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemBook", true);
        ChangeImagesByFlag();
        Sound.PlaySE("flash", 1f);
        Invoke(nameof(ChangeDoor), 1.5f);
    }

    private void ChangeDoor() {
        // The flag is saved at the start, but objects are only switched at the delayed redraw. For
        // example, with the book used at 0 s, this runs at 1.5 s, the fades end at 2.5 s and the
        // redraw hides the shelf and book at 2.7 s.
        UserData.SetFlag("ChangeDoor", true);
        // 扉を表示し、本棚と本をだんだん消す
        SpriteRenderer divineDoor = roomGO["BookRightDoor"].GetComponent<SpriteRenderer>();
        SpriteRenderer bookShelf = roomGO["BookRightShelf"].GetComponent<SpriteRenderer>();
        SpriteRenderer book = roomGO["Book"].GetComponent<SpriteRenderer>();
        divineDoor.DOFade(1f, 1f);
        bookShelf.DOFade(0f, 1f);
        book.DOFade(0f, 1f);
        // The 1.2 s delay falls after the 1 s fades, so the shelf and book are deactivated only
        // once they are invisible.
        Invoke(nameof(ChangeImagesByFlag), 1.2f);

    }
}
