/*
 * Plugs an attack step into the actuator framework as a MovementActuator subclass. Every override
 * forwards straight to the base, so cost, preconditions, effects, settings and execution all
 * behave exactly as in MovementActuator.
 */
using GameMain.ECS;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Telvatra;

namespace Scripts {
    public class ActionAttackComponent : MovementActuator {
        public override bool CheckProceduralCondition(ActuatorStack stackData) {
            return base.CheckProceduralCondition(stackData);
        }

        public override float GetCost(ActuatorStack stackData) {
            return base.GetCost(stackData);
        }

        public override IPrecondition GetEffects(ActuatorStack stackData) {
            return base.GetEffects(stackData);
        }

        public override IPrecondition GetPrecondition(ActuatorStack stackData) {
            return base.GetPrecondition(stackData);
        }

        public override List<IPrecondition> GetSettings(ActuatorStack stackData) {
            return base.GetSettings(stackData);
        }

        /// <summary>
        /// The previous and next actuators and both callbacks reach the base untouched, so whatever
        /// completion or failure reporting the base performs applies unchanged here.
        /// </summary>
        public override void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState, Action<IActuator> onEvtDone, Action<IActuator> onEvtFail) {
            base.OnExecute(previous, next, settings, goalState, onEvtDone, onEvtFail);
        }
    }
}
