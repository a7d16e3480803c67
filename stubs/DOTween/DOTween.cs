// Small working replacement of DOTween: tweens of a transform's position, scale and rotation, eased,
// delayed, looped, in scaled time, driven by the engine stand-in's frames. Only what the game calls.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { InOutSine, OutBack, InBack, InOutBack }

    public enum LoopType { Yoyo }

    public enum LogBehaviour { ErrorsOnly }

    public static class DOTween
    {
        /// <summary>Nothing to set up: the engine's frames drive every tween.</summary>
        public static void Init(bool? recycleAllTweeners = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
    }

    public class Tweener
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly float duration;
        Vector3 end;
        /// <summary>
        /// With no SetEase call this stub uses InOutSine, the enum's first value, whereas DOTween's
        /// own default ease is OutQuad.
        /// </summary>
        Ease ease;
        float delay;
        int loops = 1;

        internal Tweener(Transform target, Vector3 end, float duration, Func<Vector3> get, Action<Vector3> set)
        {
            this.end = end;
            this.duration = duration;
            this.get = get;
            this.set = set;
            Host.StartRoutine(target.gameObject, Play());
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }

        /// <summary>Jumps to the given value now and tweens back to the current one.</summary>
        public Tweener From()
        {
            Vector3 start = end;
            end = get();
            set(start);
            return this;
        }

        IEnumerator Play()
        {
            yield return null;
            for (float waited = 0; waited < delay; waited += Time.deltaTime) yield return null;
            Vector3 from = get(), to = end;
            for (int loop = 0; loops < 0 || loop < loops; loop++)
            {
                for (float elapsed = 0; elapsed < duration;)
                {
                    elapsed += Time.deltaTime;
                    float t = Eased(Math.Min(elapsed / duration, 1));
                    set(from + (to - from) * t);
                    yield return null;
                }
                (from, to) = (to, from);
            }
        }

        float Eased(float t)
        {
            const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1;
            switch (ease)
            {
                case Ease.OutBack: return 1 + c3 * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
                case Ease.InBack: return c3 * t * t * t - c1 * t * t;
                case Ease.InOutBack:
                    return t < 0.5f ? (2 * t) * (2 * t) * ((c2 + 1) * 2 * t - c2) / 2 : ((2 * t - 2) * (2 * t - 2) * ((c2 + 1) * (t * 2 - 2) + c2) + 2) / 2;
                default: return (float)-(Math.Cos(Math.PI * t) - 1) / 2;
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// In this stub the snapping argument is ignored here and in DOMoveY, whereas in DOTween
        /// true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, new Vector3(endValue, 0, 0), duration, () => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z));

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, new Vector3(0, endValue, 0), duration, () => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, endValue, duration, () => target.localScale, v => target.localScale = v);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, endValue, duration, () => target.eulerAngles, v => target.eulerAngles = v);
    }
}
