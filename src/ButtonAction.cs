/*
 * Gives a sprite button press feedback, chosen once in Awake by actionType. Type 0 shrinks the
 * object with a 0.2-second DOTween scale tween on press and restores it on release. Types 1 and 2
 * swap between a pushed and a normal sprite from GameManager's atlas. Every type plays the same
 * sound effect on press.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonAction : MonoBehaviour
{
    public int actionType;
    public float scale;

    private void Awake()
    {
        // Values other than 0, 1 and 2 register no handlers, so the button then gives no feedback
        // at all.
        if (actionType == 0)
        {
            ActionType();
        }else if (actionType == 1)
        {
            ActionTypeGreen();
        }
        else if (actionType == 2)
        {
            ActionTypeRed();
        }
    }

    private void ActionType()
    {
        // The pressed size is ten units under the rest size, e.g. scale 100 shrinks to 90; z stays
        // 1 in both tweens.
        float smallScale = scale - 10;
        ClickEvent.SetOnPressEvent(gameObject,
        delegate
        {
            Sound.PlaySE("pyoko");
            this.gameObject.transform.DOScale(new Vector3(smallScale, smallScale, 1), 0.2f);
        }, false);

        //押し戻しをしない場合は、2こ目のboolをfalseにしてください。
        ClickEvent.SetOnReleaseEvent(gameObject,
        delegate
        {
            this.gameObject.transform.DOScale(new Vector3(scale, scale, 1), 0.2f);
        }, false);
    }

    private void ActionTypeGreen()
    {
        actionType = 1;
        ClickEvent.SetOnPressEvent(gameObject,
        delegate
        {
            Sound.PlaySE("pyoko");
            // The SpriteRenderer is looked up on every press, so the object needs one whenever it
            // is tapped.
            gameObject.GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailPictureCard_ButtonGreenPush");
        }, false);

        //押し戻しをしない場合は、2こ目のboolをfalseにしてください。
        ClickEvent.SetOnReleaseEvent(gameObject,
        delegate
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailPictureCard_ButtonGreen");
        }, false);
    }

    private void ActionTypeRed()
    {
        actionType = 1;
        ClickEvent.SetOnPressEvent(gameObject,
        delegate
        {
            Sound.PlaySE("pyoko");
            gameObject.GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailPictureCard_ButtonRedPush");
        }, false);

        //押し戻しをしない場合は、2こ目のboolをfalseにしてください。
        ClickEvent.SetOnReleaseEvent(gameObject,
        delegate
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailPictureCard_ButtonRed");
        }, false);
    }
}
