/*
 * Runs a stack of state handlers. Each Update invokes only the top handler, passing it this
 * machine and the GameObject so that it can push or pop states.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts
{
    //这里用途就是类似于栈，切换行为
    [LuaCallCSharp(GenFlag.No)]
    public class FPSFsm {
        private readonly Stack<StateHandler> _StateStack = new Stack<StateHandler>();

        public void Update(GameObject go) {
            if (_StateStack.Count > 0 && _StateStack.Peek() != null) {
                _StateStack.Peek().Invoke(this, go);
            }
        }

        public void PushState(StateHandler state) {
            _StateStack.Push(state);
        }

        public void PopState() {
            // Popping an empty stack throws InvalidOperationException.
            _StateStack.Pop();
        }

        public void ClearState() {
            _StateStack.Clear();
        }
    }
}
