/*
 * Defines a planner actuator. Awake seeds its precondition and effect tables. The planner then
 * queries GetSettings, GetEffects, CheckProceduralCondition and GetCost against an ActuatorStack,
 * and the runtime drives OnEnter, OnExecute and OnExit. Settings come from the goal state's
 * position keys, and effects mirror them back as isAtPosition. OnEnter plays Filling and reports
 * done at once. OnExecute reloads the weapon stored under the goal state's Weapon key, or fails
 * when that key is absent.
 */
using System;
using System.Collections.Generic;
using Telvatra;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class AttackActuator : ActuatorComponent
    {
        public Animator Animator;
        public override void Awake()
        {
            base.Awake();
            // These entries stay in place until GetEffects rewrites or clears _Effects during
            // planning.
            this._Precondition.Set("HurtEnemy", true);
            this._Effects.Set("GotoEnemy", "isAt");
        }

        public override void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState,
            Action<IActuator> onEvtDone,Action<IActuator> onEvtFail)
        {
            base.OnExecute(previous, next, settings, goalState, onEvtDone,onEvtFail);

            // base.OnExecute is handed the done and fail callbacks before either _DoneCallback or
            // _FailCallback is invoked here. Both outcomes are reported before OnExecute returns.
            if (goalState.IsHasKey("Weapon"))
            {
                WeaponComponent firstWeaponComponent = goalState.Get<WeaponComponent>("Weapon");
                firstWeaponComponent.Reload();
                _DoneCallback(this);
            }
            else
            {
                TSLog.Inst.Error("not found the key: Weapon");
                _FailCallback(this);
            }
        }

        public override List<IPrecondition> GetSettings(ActuatorStack stackData)
        {
            // An explicit isAtPosition goal wins: its vector becomes objectivePosition, and the
            // reconcile branch is skipped.
            if (stackData.GoalState.IsHasKey("isAtPosition"))
            {
                this._Settings.Set("objectivePosition", stackData.GoalState.Get<Vector3>("isAtPosition"));
                return base.GetSettings(stackData);
            }

            // Only a goal made up solely of reconcilePosition sends the agent back to
            // startPosition from the brain's world-state memory. For example, reconcilePosition
            // plus one other key gives Count 2, so no settings are added. _Settings is not cleared
            // here, so keys from earlier calls remain.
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
                this._Effects.Set("isAtPosition", stackData.Settings.Get<Vector3>("objectivePosition"));
                if (stackData.Settings.IsHasKey("reconcilePosition"))
                {
                    this._Effects.Set("reconcilePosition", true);
                }
            }
            else
            {
                // Clearing also drops the GotoEnemy entry set in Awake, so this actuator then
                // advertises no effects at all.
                this._Effects.Clear();
            }

            return base.GetEffects(stackData);
        }

        public override bool CheckProceduralCondition(ActuatorStack stackData)
        {
            // The step is valid only when settings exist and contain IsHasAmmo. The null check
            // comes first, so a null Settings yields false instead of throwing.
            return (base.CheckProceduralCondition(stackData) && stackData.Settings != null
                                     && stackData.Settings.IsHasKey("IsHasAmmo"));
        }
        
        public override float GetCost(ActuatorStack stackData)
        {
            var FLAG = stackData.Settings.IsHasKey("IsHasAmmo");
            // The result is the inherited cost plus the Cost member. It does not vary with the
            // settings.
            return base.GetCost(stackData) + Cost;
        }

        public override void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings,
            IPrecondition goalState)
        {
            base.OnEnter(previousAction, nextAction, settings, goalState);
            // CrossFade with a zero transition switches to Filling immediately, and the step
            // completes without waiting for the animation.
            Animator.CrossFade("Filling",0 );
            _DoneCallback(this);
        }

        public override void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
            base.OnExit(previousAction, nextAction, settings, goalState);
        }
    }
}
