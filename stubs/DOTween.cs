// Small working replacement for DOTween: each tween moves its value linearly from where it starts
// to its end over its duration in the engine's frame loop, then runs its OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        Fast,
    }

    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        internal TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToList())
            {
                if (!tween.target)
                {
                    running.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                // Progress is linear in t, unlike DOTween, whose default ease is OutQuad.
                float t = tween.duration <= 0f ? 1f : Math.Min(1f, tween.elapsed / tween.duration);
                tween.apply(t);
                if (t >= 1f)
                {
                    running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }

        internal static void KillAll()
        {
            running.Clear();
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply) : base(target, duration, apply)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tweener(target, duration, t => target.localScale = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, t => target.localPosition = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = target.eulerAngles;
            // Euler angles are lerped one by one, so 350 to 10 degrees turns the long way, unlike
            // RotateMode.Fast in DOTween, which takes the shortest turn.
            return new Tweener(target, duration, t => target.eulerAngles = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tweener(target, duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * t));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tweener(target, duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * t));
        }
    }
}
