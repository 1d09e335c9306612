/*
 * Wires a callback to a GameObject's pointer click, down or up through its EventTrigger, adding
 * one when absent. Each call appends a new entry, so registering twice on the same object runs
 * both callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// オブジェクトにタップのイベントを付ける。pushBack が true なら押し戻し（少し縮んで戻る）をする。
/// </summary>
public class ClickEvent
{
    public static void SetOnClickEvent(GameObject target, Action action, bool pushBack = false)
    {
        AddEvent(target, EventTriggerType.PointerClick, action, pushBack);
    }

    public static void SetOnPressEvent(GameObject target, Action action, bool pushBack = false)
    {
        AddEvent(target, EventTriggerType.PointerDown, action, pushBack);
    }

    public static void SetOnReleaseEvent(GameObject target, Action action, bool pushBack = false)
    {
        AddEvent(target, EventTriggerType.PointerUp, action, pushBack);
    }

    private static void AddEvent(GameObject target, EventTriggerType type, Action action, bool pushBack)
    {
        EventTrigger trigger = target.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = target.AddComponent<EventTrigger>();
        }
        // The resting scale is taken now, so taps during the spring-back don't shrink it further.
        Vector3 scale = target.transform.localScale;
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = type;
        entry.callback.AddListener((data) =>
        {
            if (pushBack)
            {
                // Shrinks to 90% of the resting scale in 0.1 s and springs back in another 0.1 s,
                // e.g. (1,1,1) to (0.9,0.9,0.9) and back; the action below runs at once, not after
                // the animation.
                target.transform.DOScale(scale * 0.9f, 0.1f).OnComplete(() => target.transform.DOScale(scale, 0.1f));
            }
            action();
        });
        trigger.triggers.Add(entry);
    }
}
