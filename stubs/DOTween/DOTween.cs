// Replacement for the DOTween tween library, which no registry serves: a small working tween
// engine. Each tween moves its value from the start to the end over its duration, frame by frame
// of the engine stand-in, with the eases, loops, relative ends, kills and sequences the game uses.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        OutSine,
        InBack,
        OutBack,
        InOutBack,
        OutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, started, killed;
        internal float elapsed;

        /// <summary>The length with loops; infinite loops give infinity.</summary>
        public float Duration(bool includeLoops = true) => !includeLoops ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;

        internal abstract void Startup();

        internal abstract void Apply(float localTime);

        /// <summary>Sets the tweened value to where it stands at time t, loops and yoyo included.</summary>
        internal void Goto(float t)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            float local = duration;
            if (duration > 0f && t < Duration())
            {
                int loop = (int)(t / duration);
                local = t - loop * duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    local = duration - local;
                }
            }
            else if (loopType == LoopType.Yoyo && loops % 2 == 0)
            {
                local = 0f;
            }
            Apply(local);
        }

        internal static float Eased(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InBack:
                    return t * t * ((s + 1f) * t - s);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InOutBack:
                    const float s2 = s * 1.525f;
                    t *= 2f;
                    if (t < 1f)
                    {
                        return 0.5f * (t * t * ((s2 + 1f) * t - s2));
                    }
                    t -= 2f;
                    return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f)
                    {
                        return 7.5625f * t * t;
                    }
                    if (t < 2f / 2.75f)
                    {
                        t -= 1.5f / 2.75f;
                        return 7.5625f * t * t + 0.75f;
                    }
                    if (t < 2.5f / 2.75f)
                    {
                        t -= 2.25f / 2.75f;
                        return 7.5625f * t * t + 0.9375f;
                    }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return t;
            }
        }
    }

    /// <summary>Tweens one value between a start read at its first frame and an end.</summary>
    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> set;

        internal override void Startup() => startup();

        internal override void Apply(float localTime) => set(Eased(ease, duration > 0f ? localTime / duration : 1f));

        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var tween = new Tweener { target = target, duration = duration };
            T from = default, to = end;
            tween.startup = () =>
            {
                from = getter();
                to = tween.relative ? add(from, end) : end;
            };
            tween.set = p => setter(lerp(from, to, p));
            DOTween.Add(tween);
            return tween;
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAppend;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            lastAppend = duration;
            return Insert(duration, t);
        }

        public Sequence Join(Tween t) => Insert(lastAppend, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.active.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.Duration());
            return this;
        }

        internal override void Startup()
        {
        }

        /// <summary>A nested tween starts when the sequence first reaches it, as in DOTween.</summary>
        internal override void Apply(float localTime)
        {
            foreach ((float at, Tween t) in items)
            {
                if (localTime >= at || t.started)
                {
                    t.Goto(Math.Min(Math.Max(localTime - at, 0f), t.Duration()));
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static GameObject updater;

        /// <summary>
        /// Init ignores its arguments in this stub; DOTween applies the recycling, safe mode and
        /// log settings given.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            Tweener.Make(null, getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        internal static void Add(Tween t)
        {
            // The updater is an engine object like DOTween's own; a new scene set-up drops it.
            if (updater == null)
            {
                active.Clear();
                updater = new GameObject("[DOTween]");
                updater.AddComponent<DOTweenUpdater>();
                UnityEngine.Object.DontDestroyOnLoad(updater);
            }
            active.Add(t);
        }

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in active)
            {
                if (ReferenceEquals(t.target, target) && !t.killed)
                {
                    if (complete)
                    {
                        t.Goto(t.Duration());
                    }
                    t.killed = true;
                    n++;
                }
            }
            return n;
        }

        internal static void Update()
        {
            foreach (Tween t in active.ToArray())
            {
                // Safe mode: a tween whose target was destroyed is killed.
                if (!t.killed && !(t.target is UnityEngine.Object o && o == null))
                {
                    t.elapsed += Engine.FrameTime;
                    t.Goto(t.elapsed);
                    t.killed = t.elapsed >= t.Duration();
                }
            }
            active.RemoveAll(t => t.killed);
        }
    }

    internal sealed class DOTweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => a + (b - a) * p;

        static Color Lerp(Color a, Color b, float p) =>
            new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);

        static Vector3 Add(Vector3 a, Vector3 b) => a + b;

        static Tweener Float(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration) =>
            Tweener.Make(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

        /// <summary>
        /// snapping is ignored here; DOTween rounds the tweened values to whole numbers when it is
        /// true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.Make(target, () => target.position, v => target.position = v, endValue, duration, Lerp, Add);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            Float(target, () => target.position.x, x => target.position.x = x, endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            Float(target, () => target.position.y, y => target.position.y = y, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            Tweener.Make(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration, Lerp, Add);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            Float(target, () => target.localScale.y, y => target.localScale.y = y, endValue, duration);

        /// <summary>The axis-add modes turn by the given angles; the others turn to them.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Fast lerps each Euler angle on its own here, where DOTween takes the shortest way
            // round.
            Tweener t = Tweener.Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Lerp, Add);
            t.relative = mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd;
            return t;
        }

        public static Tweener DOOffset(this Material target, Vector2 endValue, float duration) =>
            Tweener.Make(target, () => (Vector3)target.mainTextureOffset, v => target.mainTextureOffset = v, (Vector3)endValue, duration, Lerp, Add);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            Tweener.Make(target, () => target.color, c => target.color = c, endValue, duration, Lerp, (a, b) => b);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            Tweener.Make(target, () => target.color, c => target.color = c, endValue, duration, Lerp, (a, b) => b);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
