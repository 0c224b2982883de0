// Stand-in for the DOTween library (DG.Tweening): tweens that advance with the engine's frames.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear }
    public enum RotateMode { Fast, LocalAxisAdd }

    public class Tween
    {
        public float fullPosition { get; set; }
        public float Duration(bool includeLoops = true) => 0;
        public bool IsPlaying() => false;
    }

    public class Tweener : Tween { }

    public static class TweenExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => t;
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops) where T : Tween => t;
        public static YieldInstruction WaitForCompletion(this Tween t) => null;
        public static Tweener DOFillAmount(this Image target, float endValue, float duration) => new Tweener();
        public static Tweener DOJump(this Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration) => new Tweener();
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) => new Tweener();
    }
}
