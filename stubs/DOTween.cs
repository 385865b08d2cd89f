// Stand-in for the DOTween tween library (DG.Tweening): a small replacement written from the
// game's calls. A tween interpolates on each frame of the stand-in engine's simulated clock,
// keeps running while its target's object is inactive, and is dropped when the target is
// destroyed; OnComplete runs once, when it ends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal Func<Action<float>> begin;
        private Action<float> apply;
        private TweenCallback onComplete;

        /// <summary>
        /// The ease is ignored, so every tween here runs linearly; DOTween applies the chosen curve
        /// and uses OutQuad by default.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        // Returns true once the tween has ended.
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay - 1e-4f) return false;
            if (apply == null) apply = begin();
            float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            if (t < 1 - 1e-4f)
            {
                apply(t);
                return false;
            }
            apply(1);
            if (onComplete != null) onComplete();
            return true;
        }
    }

    internal static class TweenRunner
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            Tweener tweener = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(tweener);
            return tweener;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tweener tweener in tweens.ToList())
            {
                if (tweener.target == null || tweener.Step(deltaTime)) tweens.Remove(tweener);
            }
        }

        internal static void Clear() { tweens.Clear(); }
    }

    public static class ShortcutExtensions
    {
        // Each tween reads its start value when it starts, after its delay.
        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            return TweenRunner.Add(t, duration, () => { Vector3 from = t.position; return k => t.position = Vector3.Lerp(from, end, k); });
        }

        public static Tweener DOMoveX(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => { float from = t.position.x; return k => t.position = new Vector3(Mathf.Lerp(from, end, k), t.position.y, t.position.z); });
        }

        public static Tweener DOMoveY(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => { float from = t.position.y; return k => t.position = new Vector3(t.position.x, Mathf.Lerp(from, end, k), t.position.z); });
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration)
        {
            return TweenRunner.Add(t, duration, () => { Vector3 from = t.localPosition; return k => t.localPosition = Vector3.Lerp(from, end, k); });
        }

        public static Tweener DOScale(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = Vector3.Lerp(from, Vector3.one * end, k); });
        }

        // Shakes around the start position, weaker as it goes, and ends where it started.
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            // vibrato and randomness are ignored: a new random offset is drawn every frame,
            // whereas DOTween uses them to set how many shakes there are and how far their
            // direction varies.
            return TweenRunner.Add(t, duration, () =>
            {
                Vector3 from = t.position;
                return k => t.position = k >= 1 ? from : from + new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f)) * (1 - k);
            });
        }

        public static Tweener DOFade(this Text text, float end, float duration)
        {
            return TweenRunner.Add(text, duration, () => { Color from = text.color; return k => text.color = new Color(from.r, from.g, from.b, Mathf.Lerp(from.a, end, k)); });
        }
    }
}
