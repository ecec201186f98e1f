// Stand-in for UnityEngine's yield instructions, Coroutine and AsyncOperation (completed by Host's
// frame loop, which then raises `completed`).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>A running coroutine: a stack of nested enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _Owner;
        internal readonly Stack<IEnumerator> _Stack = new Stack<IEnumerator>();
        internal object _Wait;
        internal int _WaitFrame;
        internal bool _Done;
    }

    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> _Completed;
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }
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
