// Stand-in for DOTween (DG.Tweening): a tween waits out its time, then sets its end value and runs its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart,
        OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash,
        InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }

    public delegate void TweenCallback();

    // Each tween waits out its delay and duration in game time (in real time with SetUpdate(true)). Tweens are run each
    // frame by a hidden "[DOTween]" object, as DOTween's own component does.
    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal bool unscaled, active = true;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal float Length => delay + duration;

        internal Tween() { DOTween.Add(this); }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) Complete(); else active = false;
        }

        internal virtual void Complete()
        {
            active = false;
            onComplete?.Invoke();
        }

        // Advances the tween; true once it has completed.
        internal virtual bool Step(float dt)
        {
            if (!active) return true;
            elapsed += dt;
            if (elapsed >= Length) Complete();
            return !active;
        }
    }

    public class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly Action setEnd;
        internal Tweener(UnityEngine.Object target, float duration, Action setEnd) { this.target = target; this.duration = duration; this.setEnd = setEnd; }

        internal override void Complete()
        {
            if (target != null) setEnd();
            base.Complete();
        }

        // As DOTween's safe mode: a tween whose target was destroyed is killed silently.
        internal override bool Step(float dt)
        {
            if (target == null) active = false;
            return base.Step(dt);
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastStart;

        Sequence Insert(float at, Tween t)
        {
            DOTween.Remove(t);
            items.Add((at, t));
            duration = Mathf.Max(duration, at + t.Length);
            return this;
        }

        public Sequence Append(Tween t) { lastStart = duration; return Insert(duration, t); }
        public Sequence Join(Tween t) => Insert(lastStart, t);

        internal override void Complete()
        {
            foreach (var (_, t) in items) t.Kill(true);
            base.Complete();
        }

        internal override bool Step(float dt)
        {
            if (active && elapsed + dt < Length)
                foreach (var (at, t) in items)
                    if (t.active && elapsed + dt - delay >= at + t.Length) t.Kill(true);
            return base.Step(dt);
        }
    }

    public class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(runner.gameObject);
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        public static Sequence Sequence() => new Sequence();
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            foreach (var t in DOTween.tweens.ToArray())
                if (t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) DOTween.tweens.Remove(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => new Tweener(target, duration, () => target.localScale = new Vector3(endValue, endValue, endValue));

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => new Tweener(target, duration, () => target.alpha = endValue);
    }
}
