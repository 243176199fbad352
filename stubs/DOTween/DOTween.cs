// A small working replacement for the DOTween library (not the library itself): linear tweens of
// a transform's position, rotation and scale, and of any Vector3 or Color, advanced each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Moves a value from where it was when made to its end value over the duration.</summary>
    public class Tweener
    {
        internal object target;
        internal float duration, elapsed;
        internal Action<float> apply;

        /// <summary>Applies the value at the new time; true once it stands on its end value.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            float progress = duration <= 0 || elapsed >= duration ? 1 : elapsed / duration;
            apply(progress);
            return progress >= 1;
        }

        /// <summary>Gives the tween the target that a kill of that target stops.</summary>
        public Tweener SetTarget(object target)
        {
            this.target = target;
            return this;
        }
    }

    /// <summary>The MonoBehaviour of its own that advances every tween once a frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (tween.Advance(Time.deltaTime))
                    tweens.Remove(tween);
        }
    }

    public static class DOTween
    {
        static DOTweenComponent runner;

        internal static float Lerp(float from, float to, float progress) => progress >= 1 ? to : from + (to - from) * progress;

        internal static Vector3 Lerp(Vector3 from, Vector3 to, float progress) =>
            new Vector3(Lerp(from.x, to.x, progress), Lerp(from.y, to.y, progress), Lerp(from.z, to.z, progress));

        internal static Tweener Add(object target, float duration, Action<float> apply)
        {
            if (!runner)
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            var tween = new Tweener { target = target, duration = duration, apply = apply };
            runner.tweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target) => runner ? runner.tweens.RemoveAll(t => t.target == target) : 0;

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            var from = getter();
            return Add(null, duration, p => setter(Lerp(from, endValue, p)));
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            var from = getter();
            return Add(null, duration, p => setter(new Color(Lerp(from.r, endValue.r, p), Lerp(from.g, endValue.g, p), Lerp(from.b, endValue.b, p), Lerp(from.a, endValue.a, p))));
        }
    }

    public static class ShortcutExtensions
    {
        // Tweens one axis of a vector property and leaves the others to whatever else moves them.
        static Tweener Axis(Transform t, Func<Vector3> get, Action<Vector3> set, int axis, float endValue, float duration)
        {
            float from = get()[axis];
            return DOTween.Add(t, duration, p =>
            {
                var v = get();
                v[axis] = DOTween.Lerp(from, endValue, p);
                set(v);
            });
        }

        static Tweener Whole(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration)
        {
            var from = get();
            return DOTween.Add(t, duration, p => set(DOTween.Lerp(from, endValue, p)));
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => Whole(t, () => t.position, v => t.position = v, endValue, duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => Axis(t, () => t.position, v => t.position = v, 0, endValue, duration);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) => Axis(t, () => t.position, v => t.position = v, 1, endValue, duration);
        public static Tweener DOMoveZ(this Transform t, float endValue, float duration) => Axis(t, () => t.position, v => t.position = v, 2, endValue, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) => Whole(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) => Axis(t, () => t.localPosition, v => t.localPosition = v, 0, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) => Axis(t, () => t.localPosition, v => t.localPosition = v, 1, endValue, duration);
        public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration) => Axis(t, () => t.localPosition, v => t.localPosition = v, 2, endValue, duration);
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => Whole(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => Axis(t, () => t.localScale, v => t.localScale = v, 0, endValue, duration);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => Axis(t, () => t.localScale, v => t.localScale = v, 1, endValue, duration);
        public static Tweener DOScaleZ(this Transform t, float endValue, float duration) => Axis(t, () => t.localScale, v => t.localScale = v, 2, endValue, duration);

        /// <summary>Turns the shorter way round on each axis.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            var from = t.eulerAngles;
            var by = new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
            return DOTween.Add(t, duration, p => t.eulerAngles = p >= 1 ? endValue : from + by * p);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) => t.DORotate(endValue, duration);

        /// <summary>Stops the tweens whose target is this component.</summary>
        public static int DOKill(this Component target) => DOTween.Kill(target);
    }
}
