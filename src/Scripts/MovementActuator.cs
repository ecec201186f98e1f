/*
 * Defines a planner actuator that moves the agent to a position through the AiStateGoto component
 * on the same object. Planning takes objectivePosition from an isAtPosition goal, or from the
 * world-state startPosition when the goal is only reconcilePosition. It advertises that position
 * as its isAtPosition effect and is valid only when that setting exists. Cost grows with the
 * straight-line distance to the objective. OnExecute starts the move and reports done or failed
 * through the AiStateGoto callbacks.
 */
using System;
using System.Collections.Generic;
using Telvatra;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class MovementActuator : ActuatorComponent
    {
        protected AiStateGoto _StateGoto;
        public Animator Animator;
        public override void Awake()
        {
            base.Awake();
            // Looked up once here. If AiStateGoto is absent, _StateGoto stays null, and OnExecute
            // uses it.
            _StateGoto = GetComponent<AiStateGoto>();
        }

        public override void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState,
            Action<IActuator> onEvtDone,Action<IActuator> onEvtFail)
        {
            base.OnExecute(previous, next, settings, goalState, onEvtDone,onEvtFail);

            // Presence is checked on the component's own _Settings, while the position value is
            // read from the settings argument. Without the key, neither done nor fail is reported.
            if (this._Settings.IsHasKey("objectivePosition"))
            {
                Vector3 position = settings.Get<Vector3> ("objectivePosition");
                this._StateGoto.GoTo (position, 
                    onSuccess : () =>
                    {
                        TSLog.Inst.Log("Success----------------------------------------------------");
                        // On arrival, the Waik_1 state is crossfaded in with zero transition, and
                        // only then does the step complete.
                        Animator.CrossFade("Waik_1",0 );
                        _DoneCallback(this);
                    },
                    onFailure : () =>
                    {
                        _FailCallback(this);
                    });
            }
        }

        public override List<IPrecondition> GetSettings(ActuatorStack stackData)
        {
            if (stackData.GoalState.IsHasKey("isAtPosition"))
            {
                // A goal position takes priority, and the early return skips the reconcile branch
                // entirely.
                this._Settings.Set("objectivePosition", stackData.GoalState.Get<Vector3>("isAtPosition"));
                return base.GetSettings(stackData);
            }

            // This applies only when reconcilePosition is the goal's sole key. The agent is then
            // sent back to the startPosition held in the brain's world state.
            if (stackData.GoalState.IsHasKey("reconcilePosition") && stackData.GoalState.Count == 1)
            {
                this._Settings.Set("objectivePosition",
                    stackData.Brain.GetMemory().GetWorldState().Get<Vector3>("startPosition"));
                this._Settings.Set("reconcilePosition", true);
            }

            return base.GetSettings(stackData);
        }

        public override IPrecondition GetEffects(ActuatorStack stackData)
        {
            if (stackData.Settings.IsHasKey("objectivePosition"))
            {
                // The effect repeats the objective, so this step satisfies a goal whose
                // isAtPosition equals that position.
                this._Effects.Set("isAtPosition", stackData.Settings.Get<Vector3>("objectivePosition"));
                if (stackData.Settings.IsHasKey("reconcilePosition"))
                {
                    this._Effects.Set("reconcilePosition", true);
                }
            }
            else
            {
                // With no objective, all effects are removed, so the planner cannot use this step
                // to reach any position.
                this._Effects.Clear();
            }

            return base.GetEffects(stackData);
        }

        public override bool CheckProceduralCondition(ActuatorStack stackData)
        { 
            // Requires objectivePosition, which GetSettings adds only for an isAtPosition goal or
            // a lone reconcilePosition goal.
            return (base.CheckProceduralCondition(stackData) && stackData.Settings != null 
                && stackData.Settings.IsHasKey("objectivePosition"));
        }

		public override float GetCost(ActuatorStack stackData)
		{
			float distance = 0.0f;

			// Distance is added only when both positions are known. Otherwise the cost falls back
			// to the inherited cost plus Cost. For example, an objective of (3,0,4) from (0,0,0)
			// gives a distance of 5, so the cost is base + Cost + 5.
			if (stackData.Settings.IsHasKey("objectivePosition") 
                && stackData.CurrentState.IsHasKey("isAtPosition"))
			{
				distance = Vector3.Distance(stackData.Settings.Get<Vector3>("objectivePosition"),
					stackData.CurrentState.Get<Vector3>("isAtPosition"));
			}

			return base.GetCost(stackData) + Cost + distance;
		}

		public override void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings,
            IPrecondition goalState)
        {
            
			base.OnEnter(previousAction, nextAction, settings, goalState);
		}

        public override void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
            base.OnExit(previousAction, nextAction, settings, goalState);
        }
    }
}
