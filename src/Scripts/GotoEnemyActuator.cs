/*
 * Defines a planner actuator. Awake requires IsCloseToEnemy, IsCanMove and IsHasEnemy to be true
 * and offers an Enemy effect. Planning derives objectivePosition from the goal and publishes it
 * back as isAtPosition. The step is valid only when IsHasAmmo is present in settings, and it costs
 * the inherited cost plus Cost. At run time, OnEnter reports completion at once, and OnExecute
 * reloads the weapon under the goal state's Weapon key or fails if that key is missing.
 */
using System;
using System.Collections.Generic;
using Telvatra;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class GotoEnemyActuator : ActuatorComponent
    {
        public override void Awake()
        {
            base.Awake();
            this._Precondition.Set("IsCloseToEnemy", true);
            this._Precondition.Set("IsCanMove", true);
            this._Precondition.Set("IsHasEnemy", true);
            // The effect is stored with a null value, so it matters only by key. GetEffects may
            // clear it later.
            this._Effects.Set("Enemy", null);
        }

        public override void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState,
            Action<IActuator> onEvtDone,Action<IActuator> onEvtFail)
        {
            base.OnExecute(previous, next, settings, goalState, onEvtDone,onEvtFail);

            // If the Weapon key is present, Reload runs and done is reported. If it is missing, an
            // error is logged and failure is reported. Both happen synchronously after
            // base.OnExecute has received the callbacks.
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
            if (stackData.GoalState.IsHasKey("isAtPosition"))
            {
                // Returning early here means a goal holding both isAtPosition and
                // reconcilePosition never sets the reconcilePosition setting.
                this._Settings.Set("objectivePosition", stackData.GoalState.Get<Vector3>("isAtPosition"));
                return base.GetSettings(stackData);
            }

            // The goal must contain reconcilePosition as its only key. With any second key, Count
            // is 2 and this actuator takes no position from world-state memory.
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
                // Copying the destination into the effect lets the planner see this step as
                // producing isAtPosition equal to objectivePosition.
                this._Effects.Set("isAtPosition", stackData.Settings.Get<Vector3>("objectivePosition"));
                if (stackData.Settings.IsHasKey("reconcilePosition"))
                {
                    this._Effects.Set("reconcilePosition", true);
                }
            }
            else
            {
                // Clear removes every effect, including the Enemy entry set in Awake.
                this._Effects.Clear();
            }

            return base.GetEffects(stackData);
        }

        public override bool CheckProceduralCondition(ActuatorStack stackData)
        {
            // Settings is checked for null before the key lookup, so a missing Settings makes the
            // step invalid instead of throwing.
            return (base.CheckProceduralCondition(stackData) && stackData.Settings != null
                                     && stackData.Settings.IsHasKey("IsHasAmmo"));
        }
        
        public override float GetCost(ActuatorStack stackData)
        {
            var FLAG = stackData.Settings.IsHasKey("IsHasAmmo");
            // The cost is the inherited cost plus Cost, whatever the settings hold.
            return base.GetCost(stackData) + Cost;
        }

        public override void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings,
            IPrecondition goalState)
        {
            base.OnEnter(previousAction, nextAction, settings, goalState);
            // Completion is signalled from OnEnter itself, and no movement happens here.
            _DoneCallback(this);
        }

        public override void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
            base.OnExit(previousAction, nextAction, settings, goalState);
        }
    }
}
