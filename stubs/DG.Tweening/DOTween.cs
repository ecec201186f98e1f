// Stand-in for DOTween's DOTween class and its settings extensions (DG.Tweening): To over a
// getter and setter (float, int, Vector2, Vector3), Sequence, and OnComplete, SetEase, SetDelay,
// SetLoops, SetTarget (nothing here looks a tween up by its target). Tweens play at once; a hidden
// GameObject made on first use advances them each frame by Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenDriver driver;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Play(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Play(new TweenerCore<int>(getter, setter, endValue, duration,
                (a, b, p) => (int)System.Math.Round(a + (b - a) * p)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Play(new TweenerCore<Vector2>(getter, setter, endValue, duration,
                (a, b, p) => new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Play(new TweenerCore<Vector3>(getter, setter, endValue, duration,
                (a, b, p) => new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p)));
        }

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        static T Play<T>(T t) where T : Tween
        {
            if (driver == null)
            {
                tweens.Clear();             // the old driver went with the objects of its world
                // This driver object is not kept across scene loads, unlike DOTween's own object,
                // which persists. Once it is destroyed, the next Play drops every tween still
                // listed.
                driver = new GameObject("[DOTween]").AddComponent<TweenDriver>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.killed && !t.nested)
                {
                    t.Step(deltaTime);
                    if (t.completed)
                        t.killed = true;
                }
            }
            tweens.RemoveAll(t => t.killed || t.nested);
        }
    }

    internal class TweenDriver : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            // The target is discarded, unlike DOTween, which stores it on the tween.
            return t;
        }
    }
}
