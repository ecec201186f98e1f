/*
 * Base Unity component for planner actions. Awake names each actuator after its runtime type and
 * creates the three empty tables, which subclasses fill. The getters ignore stackData and return
 * those same objects, so a caller that changes one changes the actuator. OnExecute only stores the
 * two callbacks, which a subclass calls when it finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telvatra
{
    /// <summary>
    /// Base of the actuators: the precondition, effects and settings tables they fill, and the
    /// done and fail callbacks of the execution in progress. The base cost is 0; the actuators add
    /// their flat Cost to it.
    /// </summary>
    public class ActuatorComponent : MonoBehaviour, IActuator
    {
        public string Name { get; set; }
        public float Cost = 1f;
        protected IPrecondition _Precondition;
        protected IPrecondition _Effects;
        protected IPrecondition _Settings;
        protected Action<IActuator> _DoneCallback;
        protected Action<IActuator> _FailCallback;

        /// <summary>
        /// Until this runs, Name and the three tables are null, and an override that skips
        /// base.Awake leaves them null.
        /// </summary>
        public virtual void Awake()
        {
            Name = GetType().Name;
            _Precondition = new Precondition();
            _Effects = new Precondition();
            _Settings = new Precondition();
        }

        /// <summary>
        /// Builds a new one-item list on each call, so editing the list leaves the actuator alone,
        /// while editing the table inside it does not.
        /// </summary>
        public virtual List<IPrecondition> GetSettings(ActuatorStack stackData)
        {
            return new List<IPrecondition> { _Settings };
        }

        public virtual bool IsActive()
        {
            return enabled;
        }

        public virtual bool IsInterruptable()
        {
            return true;
        }

        public virtual void AskForInterruption()
        {
        }

        public virtual IPrecondition GetPrecondition(ActuatorStack stackData)
        {
            return _Precondition;
        }

        public virtual IPrecondition GetEffects(ActuatorStack stackData)
        {
            return _Effects;
        }

        public virtual bool CheckProceduralCondition(ActuatorStack stackData)
        {
            return true;
        }

        public virtual float GetCost(ActuatorStack stackData)
        {
            return 0f;
        }

        public virtual void Precalculate(ActuatorStack stackData)
        {
        }

        /// <summary>
        /// An overload taking stackData; the parameterless ToString is not overridden and still
        /// gives object's default.
        /// </summary>
        public virtual string ToString(ActuatorStack stackData)
        {
            return Name;
        }

        public virtual void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
        }

        public virtual void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState)
        {
        }

        public virtual void Exit(IActuator next)
        {
        }

        /// <summary>
        /// Keeps the callbacks; subclasses report through _DoneCallback or _FailCallback.
        /// </summary>
        public virtual void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState,
            Action<IActuator> onEvtDone, Action<IActuator> onEvtFail)
        {
            // Overwrites the callbacks of any earlier execution with this call's pair.
            _DoneCallback = onEvtDone;
            _FailCallback = onEvtFail;
        }
    }
}
