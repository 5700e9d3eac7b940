// Stand-in for DOTween (DG.Tweening), written from how the game calls it: DOTween.To and Sequence,
// Tween/Tweener (Kill, Complete, onComplete) with SetEase/SetDelay/OnComplete, the Ease curves and
// the shortcuts called on Transform and Camera. Tweens advance with the frame loop (Engine.Updating,
// after the Update messages) by Time.deltaTime: a tween waits its delay, takes its start value when
// it starts, interpolates with its ease (OutQuad unless set), then completes (OnComplete) and is
// removed. Kill stops it where it is (complete=false) or sends it to its end first (complete=true);
// a tween whose target object has been destroyed is killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// This enum has no Flash, InFlash, OutFlash or InOutFlash entries and no internal custom-curve
    /// entry, all of which DOTween's Ease enum has.
    /// </summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        public static Ease defaultEaseType = Ease.OutQuad;

        static DOTween()
        {
            Engine.Updating += Update;
            Engine.Resetting += () => active.Clear();
        }

        internal static void Add(Tween t) { active.Add(t); }

        static void Update()
        {
            foreach (var t in active.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.Kill(); continue; }
                // The step is scaled only by the tween's own timeScale. DOTween's global
                // DOTween.timeScale has no counterpart here, and neither does the SetUpdate choice
                // of unscaled time or another update loop.
                t.Goto(t.position + Time.deltaTime * t.timeScale);
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new Tweener<float>(() => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => new Tweener<Vector3>(() => getter(), v => setter(v), endValue, duration, Vector3.LerpUnclamped);

        public static Sequence Sequence() => new Sequence();

        /// <summary>Kills the tweens of the target; returns how many.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (var t in active.ToArray())
                if (t.active && t.owner == null && Equals(t.target, target)) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in active.ToArray()) if (t.active && t.owner == null) { t.Kill(complete); n++; }
            return n;
        }
    }

    public abstract class Tween
    {
        public TweenCallback onComplete, onUpdate, onKill;
        public float timeScale = 1;
        internal float delay, position;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool active = true, started, busy;
        internal Sequence owner;
        internal object target;

        protected Tween() { DOTween.Add(this); }

        /// <summary>Seconds the tween runs after its delay.</summary>
        public abstract float Duration();
        internal virtual void Startup() { }
        internal abstract void Apply(float t);

        public bool IsActive() => active;
        public float Elapsed() => Math.Max(0, position - delay);

        /// <summary>Puts the tween at position seconds from its creation (delay included); true once it has completed.</summary>
        internal bool Goto(float pos)
        {
            if (!active) return true;
            position = pos;
            if (pos < delay) return false;
            if (!started) { started = true; Startup(); }
            float d = Duration();
            float t = d <= 0 ? 1 : Math.Min(1, (pos - delay) / d);
            Apply(Easing.Evaluate(ease, t));
            if (!active) return true;
            try { onUpdate?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            if (t < 1) return false;
            active = false;
            DOTween.active.Remove(this);
            try { onComplete?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            onKill?.Invoke();
            return true;
        }

        /// <summary>Stops the tween; with complete it first goes to its end and calls OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (!active || busy) return;
            if (complete) { Complete(); return; }
            active = false;
            DOTween.active.Remove(this);
            onKill?.Invoke();
        }

        /// <summary>Goes to the end at once, calls OnComplete and is removed.</summary>
        public void Complete()
        {
            if (!active || busy) return;
            busy = true;
            try { Goto(delay + Duration()); }
            finally { busy = false; }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
        internal float duration;
        public override float Duration() => duration;
        internal override void Apply(float t) { }
    }

    /// <summary>A tween of a value between its start (read when the tween starts) and its end.</summary>
    sealed class Tweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T end;
        T start;

        internal Tweener(Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter; this.setter = setter; this.end = end; this.duration = duration; this.lerp = lerp;
        }

        internal override void Startup() => start = getter();
        internal override void Apply(float t) => setter(t >= 1 ? end : lerp(start, end, t));
    }

    /// <summary>A shake: random offsets around the start value, shrinking to none (fadeOut), ending where it began.</summary>
    sealed class ShakeTweener : Tweener
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly float strength, randomness;
        readonly int vibrato;
        readonly bool fadeOut;
        Vector3 start, offset;
        int step = -1;

        internal ShakeTweener(Func<Vector3> getter, Action<Vector3> setter, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            this.getter = getter; this.setter = setter; this.duration = duration;
            this.strength = strength; this.vibrato = Math.Max(1, vibrato); this.randomness = randomness; this.fadeOut = fadeOut;
            ease = Ease.Linear;
        }

        internal override void Startup() => start = getter();

        internal override void Apply(float t)
        {
            if (t >= 1) { setter(start); return; }
            int s = (int)(t * vibrato * Math.Max(duration, 0.0001f));
            if (s != step)
            {
                step = s;
                float a = UnityEngine.Random.Range(-randomness, randomness) * Mathf.Deg2Rad + s * Mathf.PI;
                offset = new Vector3(MathF.Cos(a), MathF.Sin(a), 0) * strength;
            }
            setter(start + offset * (fadeOut ? 1 - t : 1));
        }
    }

    /// <summary>Tweens placed on a timeline; the sequence moves them, and they leave the frame loop's own list.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float length;

        internal Sequence() { ease = Ease.Linear; }
        public override float Duration() => length;

        public Sequence Append(Tween t) => Insert(length, t);
        public Sequence Join(Tween t) => Insert(items.Count > 0 ? items[items.Count - 1].at : 0, t);
        public Sequence AppendInterval(float interval) { length += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) => Insert(length, new CallbackTween(callback));

        public Sequence Insert(float atPosition, Tween t)
        {
            if (t == null || t.owner != null) return this;
            t.owner = this;
            DOTween.active.Remove(t);
            items.Add((atPosition, t));
            length = Math.Max(length, atPosition + t.delay + t.Duration());
            return this;
        }

        internal override void Apply(float t)
        {
            float pos = t * length;
            foreach (var (at, tween) in items.ToArray())
                if (pos >= at && tween.active) tween.Goto(pos - at);
        }

        sealed class CallbackTween : Tween
        {
            readonly TweenCallback callback;
            internal CallbackTween(TweenCallback callback) { this.callback = callback; }
            public override float Duration() => 0;
            internal override void Apply(float t) => callback?.Invoke();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease == Ease.Unset ? DOTween.defaultEaseType : ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
    }

    /// <summary>The shortcuts called on engine objects; each tween's target is the object, for DOKill.</summary>
    public static class ShortcutExtensions
    {
        static Tweener On(Tweener t, object target) { t.target = target; return t; }

        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
            => On(new Tweener<Vector3>(() => tr.position, v => tr.position = Snap(v, snapping), endValue, duration, Vector3.LerpUnclamped), tr);
        public static Tweener DOMoveY(this Transform tr, float endValue, float duration, bool snapping = false)
            => On(new Tweener<float>(() => tr.position.y, v => { var p = tr.position; p.y = snapping ? MathF.Round(v) : v; tr.position = p; }, endValue, duration, Mathf.LerpUnclamped), tr);
        public static Tweener DOLocalMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
            => On(new Tweener<Vector3>(() => tr.localPosition, v => tr.localPosition = Snap(v, snapping), endValue, duration, Vector3.LerpUnclamped), tr);
        public static Tweener DOLocalMoveY(this Transform tr, float endValue, float duration, bool snapping = false)
            => On(new Tweener<float>(() => tr.localPosition.y, v => { var p = tr.localPosition; p.y = snapping ? MathF.Round(v) : v; tr.localPosition = p; }, endValue, duration, Mathf.LerpUnclamped), tr);
        public static Tweener DOScale(this Transform tr, float endValue, float duration) => DOScale(tr, new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScale(this Transform tr, Vector3 endValue, float duration)
            => On(new Tweener<Vector3>(() => tr.localScale, v => tr.localScale = v, endValue, duration, Vector3.LerpUnclamped), tr);
        public static Tweener DOLocalRotateQuaternion(this Transform tr, Quaternion endValue, float duration)
            => On(new Tweener<Quaternion>(() => tr.localRotation, v => tr.localRotation = v, endValue, duration, Quaternion.SlerpUnclamped), tr);
        public static Tweener DOShakePosition(this Camera cam, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool fadeOut = true)
            => On(new ShakeTweener(() => cam.transform.localPosition, v => cam.transform.localPosition = v, duration, strength, vibrato, randomness, fadeOut), cam);

        /// <summary>Kills the tweens whose target is this component (complete: they go to their end first).</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
    }

    /// <summary>The ease curves (Penner's equations), t from 0 to 1.</summary>
    static class Easing
    {
        /// <summary>
        /// The overshoot of the Back eases is fixed at 1.70158. That is DOTween's default, but this
        /// stub has no SetEase overload that takes an overshoot, so it can't be changed per tween
        /// as it can in DOTween.
        /// </summary>
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - MathF.Pow(1 - t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return MathF.Pow(t, 4);
                case Ease.OutQuart: return 1 - MathF.Pow(1 - t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return MathF.Pow(t, 5);
                case Ease.OutQuint: return 1 - MathF.Pow(1 - t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return MathF.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return 1 - MathF.Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? MathF.Pow(2, 20 * t - 10) / 2 : (2 - MathF.Pow(2, -20 * t + 10)) / 2;
                case Ease.InCirc: return 1 - MathF.Sqrt(1 - t * t);
                case Ease.OutCirc: return MathF.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? (1 - MathF.Sqrt(1 - 4 * t * t)) / 2 : (MathF.Sqrt(1 - MathF.Pow(-2 * t + 2, 2)) + 1) / 2;
                case Ease.InElastic: return -MathF.Pow(2, 10 * t - 10) * MathF.Sin((t * 10 - 10.75f) * (2 * MathF.PI / 3));
                case Ease.OutElastic: return MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * (2 * MathF.PI / 3)) + 1;
                case Ease.InOutElastic:
                    return t < 0.5f ? -(MathF.Pow(2, 20 * t - 10) * MathF.Sin((20 * t - 11.125f) * (2 * MathF.PI / 4.5f))) / 2
                                    : MathF.Pow(2, -20 * t + 10) * MathF.Sin((20 * t - 11.125f) * (2 * MathF.PI / 4.5f)) / 2 + 1;
                case Ease.InBack: return (Back + 1) * t * t * t - Back * t * t;
                case Ease.OutBack: return 1 + (Back + 1) * MathF.Pow(t - 1, 3) + Back * MathF.Pow(t - 1, 2);
                case Ease.InOutBack:
                    const float b2 = Back * 1.525f;
                    return t < 0.5f ? MathF.Pow(2 * t, 2) * ((b2 + 1) * 2 * t - b2) / 2
                                    : (MathF.Pow(2 * t - 2, 2) * ((b2 + 1) * (t * 2 - 2) + b2) + 2) / 2;
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        static float InOut(float t, int p) => t < 0.5f ? MathF.Pow(2, p - 1) * MathF.Pow(t, p) : 1 - MathF.Pow(-2 * t + 2, p) / 2;

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }
}
