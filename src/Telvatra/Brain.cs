/*
 * Types for a goal-driven planner. An IActuator is an action with preconditions, effects, cost and
 * enter, execute and exit hooks, and its queries are answered against an ActuatorStack snapshot.
 * Memory holds a world state, and Brain owns one Memory.
 */
using System.Collections.Generic;

namespace Telvatra
{
    /// <summary>
    /// Bundles the current and goal states, the brain, the next actuator and the settings, so each
    /// actuator query takes a single argument.
    /// </summary>
    public struct ActuatorStack
    {
        public IPrecondition CurrentState;
        public IPrecondition GoalState;
        public IBrain Brain;
        public IActuator Next;
        public IPrecondition Settings;
    }

    public interface IActuator
    {
        string Name { get; set; }
        List<IPrecondition> GetSettings(ActuatorStack stackData);
        bool IsActive();
        bool IsInterruptable();
        void AskForInterruption();
        IPrecondition GetPrecondition(ActuatorStack stackData);
        IPrecondition GetEffects(ActuatorStack stackData);
        bool CheckProceduralCondition(ActuatorStack stackData);
        float GetCost(ActuatorStack stackData);
        void Precalculate(ActuatorStack stackData);
        string ToString(ActuatorStack stackData);
        void OnEnter(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState);
        void OnExit(IActuator previousAction, IActuator nextAction, IPrecondition settings, IPrecondition goalState);
        void Exit(IActuator next);
        /// <summary>
        /// OnExecute reports its outcome through two callbacks, each given an actuator, rather than
        /// through a return value.
        /// </summary>
        void OnExecute(IActuator previous, IActuator next, IPrecondition settings, IPrecondition goalState, System.Action<IActuator> onEvtDone, System.Action<IActuator> onEvtFail);
    }

    /// <summary>
    /// What a brain knows, kept as a world state.
    /// </summary>
    public class Memory
    {
        /// <summary>
        /// Readonly and created once, so every GetWorldState call returns the same Precondition
        /// instance.
        /// </summary>
        private readonly IPrecondition _WorldState = new Precondition();

        public IPrecondition GetWorldState()
        {
            return _WorldState;
        }
    }

    public class Brain : IBrain
    {
        /// <summary>
        /// Created with the Brain and readonly, so GetMemory always returns the same Memory for
        /// this brain.
        /// </summary>
        private readonly Memory _Memory = new Memory();

        public Memory GetMemory()
        {
            return _Memory;
        }
    }
}
