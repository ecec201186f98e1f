/*
 * Finite state machine that keeps one state object per Type, starts in a chosen state and moves
 * between states. Each move calls OnExit on the old state before OnEnter on the new one. Start
 * must run before SwitchState, because switching with no current state only logs an error and
 * returns. Update forwards frame deltas to the current state and adds the scaled delta to a
 * running time. Destroy exits the current state, destroys every registered state and empties the
 * table.
 */
using System;
using System.Collections.Generic;

namespace GameMain.ECS.Common
{
    public class FSM : FSMBase, IFSM
    {
        /// <summary>
        /// States are keyed by their Type, and AddState refuses a key already present, so the first
        /// registration for a type wins and later ones return false.
        /// </summary>
        private readonly Dictionary<Type, IFSMState> _DictState = new Dictionary<Type, IFSMState>();
        public float _CurrentStateTime = 0f;

        private IFSMState _CurrentState;
        private IFSMState _LastState;
        private Type _OwnerType = null;

        public Type FSMType
        {
            get { return GetType(); }
        }

        public float CurrentStateTime
        {
            get { return _CurrentStateTime; }
        }

        public override int FSMStateCount
        {
            get { return _DictState.Count; }
        }

        public IFSMState CurrentState
        {
            get { return _CurrentState; }
        }

        public IFSMState LastState
        {
            get { return _LastState; }
        }

        public override Type OwnerType
        {
            get { return _OwnerType; }
        }

        public void Start(Type _type)
        {
            IFSMState state = GetState(_type);
            if (state == null)
            {
                Error("FSM:{0} cann not start state:{1} which is not exist",FSMName,_type.Name);
                return;
            }

            // Start resets LastState to null, so LastState reads null until the first SwitchState.
            _LastState = null;
            _CurrentState = state;
            _CurrentState.OnEnter();
        }

        public bool IsHasState(Type _type)
        {
            return _DictState.ContainsKey(_type);
        }

        public bool AddState(Type _type,IFSMState state)
        {
            if (_DictState.ContainsKey(_type)) {
                return false;
            }
            _DictState[_type] = state;
            return true;
        }

        public IFSMState GetState(Type _type)
        {
            if (_DictState.TryGetValue(_type, out IFSMState state))
            {
                return state;
            }

            return null;
        }

        public void SwitchState(Type _type)
        {
            if (_CurrentState == null)
            {
                Error("Current State is null");
                return;
            }

            IFSMState state = GetState(_type);
            if (state == null)
            {
                Error("FSM can not switch state which is not exist, stateType={0}",_type.Name);
                return;
            }

            // LastState is assigned before OnExit runs, so the exiting state can already be read
            // as LastState. Switching to the current type exits and re-enters the same object.
            _LastState = _CurrentState;
            _LastState.OnExit();
            _CurrentState = state;
            _CurrentState.OnEnter();
        }

        public void Update(float elapseDelta,float realElapseDelta)
        {
            if (_CurrentState == null)
            {
                return;
            }

            // Only elapseDelta is accumulated, while realElapseDelta passes to the state
            // untouched. Example: three updates of 0.016 add about 0.048.
            _CurrentStateTime += elapseDelta;
            _CurrentState.OnUpdate(elapseDelta,realElapseDelta);
        }

        public void Destroy()
        {
            if (_CurrentState != null)
            {
                _CurrentState.OnExit();
            }

            // OnDestroy runs for every registered state, including the current one after its
            // OnExit above.
            foreach (KeyValuePair<System.Type ,IFSMState> t in _DictState)
            {
                t.Value.OnDestroy();
            }
            _DictState.Clear();
            _CurrentState = null;
            _CurrentStateTime = 0f;
        }
    }
}
