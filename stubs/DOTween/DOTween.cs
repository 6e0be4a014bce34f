// Stand-in for DOTween (Demigiant): tweens that move a value linearly over their duration, run by the host's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }

    public delegate void TweenCallback();

    public class Tween
    {
        internal static List<Tween> running = new List<Tween>();
        internal Action<float> apply;
        internal float duration;
        internal float elapsed;
        internal bool unscaled;
        internal TweenCallback onComplete;

        internal static Tween Start(float duration, Action<float> apply)
        {
            Tween tween = new Tween { duration = duration, apply = apply };
            running.Add(tween);
            return tween;
        }

        internal static void UpdateAll()
        {
            foreach (Tween tween in running.ToList().Where(t => running.Contains(t)))
            {
                tween.elapsed += tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                float part = Math.Min(1, tween.elapsed / tween.duration);
                tween.apply(part);
                if (part >= 1)
                {
                    running.Remove(tween);
                    if (tween.onComplete != null)
                    {
                        tween.onComplete();
                    }
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.position.x;
            return Tween.Start(duration, part => target.position = new Vector3(from + (endValue - from) * part, target.position.y, target.position.z));
        }

        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.position.y;
            return Tween.Start(duration, part => target.position = new Vector3(target.position.x, from + (endValue - from) * part, target.position.z));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return Tween.Start(duration, part => target.localScale = from + (new Vector3(endValue, endValue, endValue) - from) * part);
        }

        public static Tween DOScale(this tk2dBaseSprite target, Vector3 endValue, float duration)
        {
            Vector3 from = target.scale;
            return Tween.Start(duration, part => target.scale = from + (endValue - from) * part);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored and every tween moves linearly, whereas DOTween shapes the progress
        /// by the chosen ease.
        /// </summary>
        public static Tween SetEase(this Tween tween, Ease ease)
        {
            return tween;
        }

        // true: the tween runs on unscaled time, also while the game is paused.
        public static Tween SetUpdate(this Tween tween, bool isIndependentUpdate)
        {
            tween.unscaled = isIndependentUpdate;
            return tween;
        }

        public static Tween OnComplete(this Tween tween, TweenCallback action)
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween tween)
        {
            Tween.running.Remove(tween);
        }
    }
}
