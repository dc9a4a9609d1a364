// Stand-in for the DOTween plug-in (DG.Tweening): the tweens the game's scripts start, run by the
// engine stand-in's player loop.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo }
    public delegate void TweenCallback();

    public class Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        int loops = 1;
        LoopType loopType;
        /// <summary>
        /// A tween with no SetEase eases linearly in this stub, whereas DOTween's default ease is
        /// OutQuad.
        /// </summary>
        Ease ease;
        TweenCallback onComplete;

        /// <summary>begin reads the start value when the tween starts (after its delay) and returns the setter for 0..1.</summary>
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            Host.tickers.Add(Tick);
        }

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        bool Tick(float dt)
        {
            if (target == null) return false;
            if (delay > 0) { delay -= dt; return true; }
            apply ??= begin();
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops;
            float cycles = done ? loops : elapsed / duration;
            int cycle = (int)cycles;
            float t = done ? 1f : cycles - cycle;
            if (!done && loopType == LoopType.Yoyo && cycle % 2 == 1) t = 1f - t;
            apply(Evaluate(t));
            if (done) onComplete?.Invoke();
            return !done;
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration) => new Tween(target, duration, () =>
        {
            Vector3 from = target.localScale;
            return t => target.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), t);
        });

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) => new Tween(target, duration, () =>
        {
            Vector3 from = target.localPosition;
            return t => target.localPosition = new Vector3(from.x, from.y + (endValue - from.y) * t, from.z);
        });

        /// <summary>Moves to endValue along numJumps arcs that rise jumpPower above the straight line.</summary>
        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) => new Tween(target, duration, () =>
        {
            Vector3 from = target.position;
            return t =>
            {
                float arc = t * numJumps % 1f;
                target.position = Vector3.Lerp(from, endValue, t) + new Vector3(0, 4f * jumpPower * arc * (1f - arc));
            };
        });

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration) => new Tween(target, duration, () =>
        {
            Vector2 from = target.anchoredPosition;
            return t => target.anchoredPosition = new Vector2(from.x, from.y + (endValue - from.y) * t);
        });

        public static Tween DOColor(this Graphic target, Color endValue, float duration) => new Tween(target, duration, () =>
        {
            Color from = target.color;
            return t => target.color = Color.Lerp(from, endValue, t);
        });
    }
}
