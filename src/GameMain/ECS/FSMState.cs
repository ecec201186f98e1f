/*
 * Base state for the FSMs built by FSMManager. OnInit receives the owning FSM, and the other
 * virtual hooks are empty so subclasses can override them.
 */
using System;

namespace GameMain.ECS
{
    public abstract class FSMState : Node, IFSMState
    {
        public IFSM FSM { get; set; }

        public Type StateType
        {
            get
            {
                // StateType is the runtime subclass, so states and FSMs are keyed by their
                // concrete class.
                return GetType();
            }
        }

        public virtual void OnInit(IFSM fsm)
        {
            FSM = fsm;
        }
        public virtual void OnPrepare() { }
        public virtual void OnActive() { }

        public virtual void OnEnter() { }

        public virtual void OnExit() { }

        public virtual void OnUpdate(float elapseDelta, float realElapseDelta) { }

        public virtual void OnDestroy() { }
        /// <summary>
        /// 转到另一个状态上下文
        /// </summary>
        public virtual void SwitchState(Type _type)
        {
            // Before OnInit has run, FSM is null and a switch only logs an error.
            if (FSM == null)
            {
                Error("FSM is invalid.");
                return;
            }

            FSM.SwitchState(_type);
        }

    }
}
