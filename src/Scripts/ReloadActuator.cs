/*
 * Defines a planner actuator that refills the weapon. It is valid, and advertises IsHasAmmo = true
 * as its effect, only when its settings contain IsHasAmmo. OnEnter crossfades to Filling and
 * reports done at once. OnExecute reloads the WeaponComponent stored under the goal state's Weapon
 * key when its own settings hold IsHasAmmo, and fails when the Weapon key is missing.
 */
using System;
using System.Collections.Generic;
using Telvatra;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class ReloadActuator : ActuatorComponent
    {
        public Animator Animator;
        public override void Awake()
        {
            base.Awake();
        }

        public override void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState,
            Action<IActuator> onEvtDone,Action<IActuator> onEvtFail)
        {
            base.OnExecute(previous, next, settings, goalState, onEvtDone,onEvtFail);

            if (goalState.IsHasKey("Weapon"))
            {
				WeaponComponent firstWeaponComponent = goalState.Get<WeaponComponent>("Weapon");
	            // With a Weapon present but no IsHasAmmo setting, OnExecute returns without
	            // calling either callback.
	            if(this._Settings.IsHasKey("IsHasAmmo"))
	            {
					firstWeaponComponent.Reload();
					_DoneCallback(this);
	            }
            }
            else
            {
                TSLog.Inst.Error("not found the key: Weapon");
                _FailCallback(this);
            }
        }

        public override List<IPrecondition> GetSettings(ActuatorStack stackData)
        {
            var FLAG = stackData.GoalState.IsHasKey("IsHasAmmo");
            // No keys are added to _Settings here. The result is whatever the inherited
            // implementation returns.
            return base.GetSettings(stackData);
        }

        public override IPrecondition GetEffects(ActuatorStack stackData)
        {
            // The effect mirrors the setting. If IsHasAmmo is present, the effect is IsHasAmmo set
            // to true. If it is absent, every effect is removed.
            if (stackData.Settings.IsHasKey("IsHasAmmo"))
                this._Effects.Set("IsHasAmmo", true);
            else
                this._Effects.Clear();
            return base.GetEffects(stackData);
        }

        public override bool CheckProceduralCondition(ActuatorStack stackData)
        {
            // The null check on Settings comes before the key lookup, so a step without settings
            // is rejected instead of throwing.
            return (base.CheckProceduralCondition(stackData) && stackData.Settings != null
                                     && stackData.Settings.IsHasKey("IsHasAmmo"));
        }
        
        public override float GetCost(ActuatorStack stackData)
        {
            var FLAG = stackData.Settings.IsHasKey("IsHasAmmo");
            // The cost is the inherited cost plus Cost, the same for every settings value.
            return base.GetCost(stackData) + Cost;
        }

        public override void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings,
            IPrecondition goalState)
        {
            base.OnEnter(previousAction, nextAction, settings, goalState);
            // A zero-length crossfade starts Filling immediately, and the step completes without
            // waiting for the animation to end.
            Animator.CrossFade("Filling",0 );
            _DoneCallback(this);
        }

        public override void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
            base.OnExit(previousAction, nextAction, settings, goalState);
        }
    }
}
