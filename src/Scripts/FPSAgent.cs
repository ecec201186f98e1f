using System;
using System.Collections.Generic;
using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// Plans with FPSPlanner from the IGoap's world and goal state, then runs the plan on an
    /// FPSFsm: planning (idle), approaching (move to) and performing are the three states.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class FPSAgent : EntityComponent, IAgent
    {
        /// <summary>
        /// What the running action aims at.
        /// </summary>
        public Transform AimTransform;
        /// <summary>
        /// Name of the action performed last.
        /// </summary>
        public string RunningAction;

        private readonly FPSFsm _StateMachine = new FPSFsm();
        private readonly FPSPlanner _Planner = new FPSPlanner();
        private readonly HashSet<FPSAction> _AvailableActions = new HashSet<FPSAction>();
        private Queue<FPSAction> _CurrentActions = new Queue<FPSAction>();
        private IGoap _DataProvider;
        private StateHandler _IdleState;
        private StateHandler _MoveToState;
        private StateHandler _PerformActionState;

        private void Start()
        {
            _DataProvider = GetComponent<IGoap>();
            _DataProvider.Agent = this;
            foreach (FPSAction action in GetComponents<FPSAction>())
            {
                _AvailableActions.Add(action);
            }

            _IdleState = _Idle;
            _MoveToState = _MoveTo;
            _PerformActionState = _PerformAction;
            _StateMachine.PushState(_IdleState);
        }

        /// <summary>
        /// The IGoap thinks first (its brain, an abort request), then the machine takes one step.
        /// </summary>
        private void Update()
        {
            _DataProvider.Tick();
            _StateMachine.Update(gameObject);
        }

        public void AddAction(FPSAction a)
        {
            _AvailableActions.Add(a);
        }

        public FPSAction GetAction(Type action)
        {
            foreach (FPSAction a in _AvailableActions)
            {
                if (a.GetType() == action)
                {
                    return a;
                }
            }

            return null;
        }

        public void RemoveAction(FPSAction action)
        {
            _AvailableActions.Remove(action);
        }

        /// <summary>
        /// Drops the running plan; the next step plans again.
        /// </summary>
        public void AbortFsm()
        {
            _CurrentActions.Clear();
            _StateMachine.ClearState();
            _StateMachine.PushState(_IdleState);
        }

        public void RecordAction(Type action)
        {
            RunningAction = action.Name;
        }

        /// <summary>
        /// Tries the goals in order; the first one with a plan is run. Without a plan the agent
        /// stays here and tries again next step.
        /// </summary>
        private void _Idle(FPSFsm fsm, GameObject go)
        {
            AIStringBoolDictionary worldState = _DataProvider.GetWorldState();
            foreach (KeyValuePair<string, bool> goal in _DataProvider.CreateGoalState())
            {
                Queue<FPSAction> plan = _Planner.MakePlan(go, _AvailableActions, worldState, goal, _DataProvider);
                if (plan != null)
                {
                    _CurrentActions = plan;
                    fsm.PopState();
                    fsm.PushState(_PerformActionState);
                    return;
                }
            }
        }

        /// <summary>
        /// Approaches until the IGoap reports the action in range; an action that needs a target
        /// and has none fails the plan.
        /// </summary>
        private void _MoveTo(FPSFsm fsm, GameObject go)
        {
            FPSAction action = _CurrentActions.Peek();
            if (action.RequireInRange() && action.TargetTransform == null)
            {
                fsm.PopState();
                fsm.PopState();
                fsm.PushState(_IdleState);
                return;
            }

            if (_DataProvider.MoveAgent(action, go, _DataProvider.GetBlackBoard()))
            {
                fsm.PopState();
            }
        }

        /// <summary>
        /// Drops the finished action, then performs the next one or approaches it first. A failed
        /// Perform or an emptied plan returns to planning.
        /// </summary>
        private void _PerformAction(FPSFsm fsm, GameObject go)
        {
            if (_CurrentActions.Count > 0 && _CurrentActions.Peek().IsHadDone())
            {
                _CurrentActions.Dequeue();
            }

            if (_CurrentActions.Count == 0)
            {
                fsm.PopState();
                fsm.PushState(_IdleState);
                return;
            }

            FPSAction action = _CurrentActions.Peek();
            bool inRange = action.RequireInRange() ? action.IsInRange() : true;
            if (!inRange)
            {
                fsm.PushState(_MoveToState);
            }
            else if (!action.Perform(go, _DataProvider.GetBlackBoard()))
            {
                fsm.PopState();
                fsm.PushState(_IdleState);
            }
        }
    }
}
