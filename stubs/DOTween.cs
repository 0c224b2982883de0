// Stand-in for the DOTween library (DG.Tweening): tweens that advance with the engine's frames on
// scaled time. Every tween is linear (Ease.Linear is the only ease, and the default); loops
// restart from the start value; start values are taken when the tween is made.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear }
    public enum RotateMode { LocalAxisAdd }

    public class Tween
    {
        readonly Object target;
        readonly float duration;
        readonly Action<float> apply;
        internal int loops = 1;
        internal TweenCallback onComplete;
        float elapsed;
        bool playing = true;
        internal bool active = true;

        /// <summary>apply sets the target at a point of one loop, 0 to 1.</summary>
        internal Tween(Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            Engine.updaters.Add(Update);
        }

        /// <summary>Elapsed time, loops included; setting it moves the target there, playing or not.</summary>
        public float fullPosition
        {
            get => elapsed;
            set { elapsed = Mathf.Clamp(value, 0, Duration()); Apply(); }
        }

        public float Duration(bool includeLoops = true) =>
            !includeLoops ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;
        public bool IsPlaying() => active && playing;
        internal void Play(bool on) => playing = on;
        internal void Kill() => active = false;

        void Apply() => apply(duration <= 0 || elapsed >= Duration() ? 1 : Mathf.Repeat(elapsed, duration) / duration);

        bool Update()
        {
            if (!active || !target) return active = false;
            if (!playing) return true;
            fullPosition = elapsed + Time.deltaTime;
            if (elapsed < Duration()) return true;
            active = false;
            onComplete?.Invoke();
            return false;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Object target, float duration, Action<float> apply) : base(target, duration, apply) { }
    }

    /// <summary>Waits while its tween is alive: until it completes, or its target is destroyed.</summary>
    sealed class Completion : YieldInstruction
    {
        readonly Tween tween;
        public Completion(Tween tween) { this.tween = tween; }
        internal override bool Waiting => tween.active;
    }

    public static class TweenExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        /// <summary>Loops the tween n times; -1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static YieldInstruction WaitForCompletion(this Tween t) => new Completion(t);

        /// <summary>Fills from the current amount to the end value (held in 0..1).</summary>
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = target.fillAmount, to = Mathf.Clamp01(endValue);
            return new Tweener(target, duration, t => target.fillAmount = from + (to - from) * t);
        }

        /// <summary>Moves the body's transform in numJumps arcs of height jumpPower, ending on the end point.</summary>
        public static Tweener DOJump(this Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Transform tr = target.transform;
            Vector3 from = tr.position;
            return new Tweener(target, duration, t =>
            {
                float s = Mathf.Repeat(t * numJumps, 1);
                tr.position = Vector3.Lerp(from, endValue, t) + Vector3.up * (jumpPower * 4 * s * (1 - s));
            });
        }

        /// <summary>Adds the euler angles to the local rotation in self space over the duration.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion from = target.localRotation;
            return new Tweener(target, duration, t => target.localRotation = from * Quaternion.Euler(endValue * t));
        }
    }
}
