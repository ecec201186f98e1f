using DG.Tweening;
using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// DOTween for Lua: the tweens hand each value to a Lua callback, and the settings forms let
    /// Lua set completion, ease, delay, loops and target on a Tweener or a Sequence.
    /// </summary>
    [LuaCallCSharp]
    public static class TweenHelper
    {
        public static Tweener TweenFloat(float from, float to, float duration, LuaFunction cb, object target)
        {
            float value = from;
            return DOTween.To(() => value, x => { value = x; cb.Call(x); }, to, duration).SetTarget(target);
        }

        public static Tweener TweenFloat2(float from, float to, float duration, LuaFunction cb, LuaFunction endcb, object target)
        {
            return TweenFloat(from, to, duration, cb, target).OnComplete(() => endcb.Call());
        }

        public static Tweener TweenVector2(Vector2 from, Vector2 to, float duration, LuaFunction cb, object target)
        {
            Vector2 value = from;
            return DOTween.To(() => value, x => { value = x; cb.Call(x); }, to, duration).SetTarget(target);
        }

        public static Tweener TweenVector3(Vector3 from, Vector3 to, float duration, LuaFunction cb, object target)
        {
            Vector3 value = from;
            return DOTween.To(() => value, x => { value = x; cb.Call(x); }, to, duration).SetTarget(target);
        }

        /// <summary>
        /// The int and float are DOTween.To's int form: count from 0 up to the int action in y
        /// seconds, giving cb each whole number on the way and calling endcb at the end.
        /// </summary>
        public static void To(int action, float y, LuaFunction cb, LuaFunction endcb)
        {
            int value = 0;
            DOTween.To(() => value, x => { value = x; cb.Call(x); }, action, y).OnComplete(() => endcb.Call());
        }

        public static void OnComplete(Tweener t, LuaFunction action)
        {
            t.OnComplete(() => action.Call());
        }

        /// <summary>
        /// The target is handed to the Lua callback as its argument (its self).
        /// </summary>
        public static void OnComplete(Tweener t, LuaFunction action, object target)
        {
            t.OnComplete(() => action.Call(target));
        }

        public static void SetEase(Tweener t, Ease ease)
        {
            t.SetEase(ease);
        }

        public static void SetDelay(Tweener t, float delay)
        {
            t.SetDelay(delay);
        }

        public static void SetLoops(Tweener t, int loops)
        {
            t.SetLoops(loops);
        }

        public static void SetLoops(Tweener t, int loops, bool incremental)
        {
            t.SetLoops(loops, incremental ? LoopType.Incremental : LoopType.Restart);
        }

        public static void SetTarget(Tweener t, object target)
        {
            t.SetTarget(target);
        }

        public static void OnCompleteForSequence(Sequence s, LuaFunction action, object target)
        {
            s.OnComplete(() => action.Call(target));
        }

        public static void SetEaseForSequence(Sequence t, Ease ease)
        {
            t.SetEase(ease);
        }

        public static void SetDelayForSequence(Sequence t, float delay)
        {
            t.SetDelay(delay);
        }

        public static void SetLoopsForSequence(Sequence t, int loops, bool incremental)
        {
            t.SetLoops(loops, incremental ? LoopType.Incremental : LoopType.Restart);
        }

        public static void SetTargetForSequence(Sequence t, object target)
        {
            t.SetTarget(target);
        }
    }
}
