/*
 * Fades this object's Image to opaque and back over 0.3 seconds each, through the static instance
 * that Awake stores, so one must have awoken before ToBlack or FromBlack runs; onBlack runs once
 * the Image is fully opaque.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 暗転。Prefabs/BlackOut の Image をフェードさせる。isBlackOuting は ToBlack から FromBlack
/// が終わるまで true。
/// </summary>
public class BlackOutController : MonoBehaviour
{
    public static bool isBlackOuting = false;
    private static BlackOutController instance;
    private float fadeTime = 0.3f;
    private Image image;

    void Awake()
    {
        instance = this;
        image = GetComponent<Image>();
    }

    public static void ToBlack(Action onBlack)
    {
        isBlackOuting = true;
        instance.image.DOFade(1f, instance.fadeTime).OnComplete(() => onBlack());
    }

    public static void FromBlack()
    {
        instance.image.DOFade(0f, instance.fadeTime).OnComplete(() => isBlackOuting = false);
    }
}
