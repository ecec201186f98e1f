// Stand-in for UnityEngine's yield instructions, Coroutine and AsyncOperation (completed by Host's
// frame loop, which then raises `completed`).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _Seconds;
        public WaitForSeconds(float seconds) { _Seconds = seconds; }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _End;
        public WaitForSecondsRealtime(float time) { _End = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < _End; } }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _Predicate;
        public WaitUntil(Func<bool> predicate) { _Predicate = predicate; }
        public override bool keepWaiting { get { return !_Predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _Predicate;
        public WaitWhile(Func<bool> predicate) { _Predicate = predicate; }
        public override bool keepWaiting { get { return _Predicate(); } }
    }

    /// <summary>A running coroutine: a stack of nested enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _Owner;
        internal IEnumerator _Root;
        internal string _Method;
        internal readonly Stack<IEnumerator> _Stack = new Stack<IEnumerator>();
        internal object _Wait;
        internal int _WaitFrame;
        internal float _WaitTime;
        internal bool _Done;
    }

    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> _Completed;
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else _Completed += value; }
            remove { _Completed -= value; }
        }
        protected AsyncOperation() { Host.AddPending(this); }
        /// <summary>Called by Host's frame loop.</summary>
        internal void Complete()
        {
            isDone = true;
            Action<AsyncOperation> cb = _Completed;
            _Completed = null;
            if (cb != null) cb(this);
        }
    }

}
