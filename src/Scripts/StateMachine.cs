using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Scripts {
    /// <summary>
    /// Holds the AI states on its object. At Start it hands itself to each and enters the first
    /// active one by priority (lowest value first); each Update it asks the current state's
    /// transitions, highest priority first, and switches to the first state type one returns.
    /// </summary>
    public class StateMachine : MonoBehaviour {
        private readonly Dictionary<Type, AiState> _States = new Dictionary<Type, AiState>();
        public AiState CurrentState { get; private set; }

        protected virtual void Start() {
            AiState[] states = GetComponents<AiState>();
            foreach (AiState state in states) {
                _States[state.GetType()] = state;
                state.SetSM(this);
            }

            AiState first = states.OrderBy(s => s.GetPriority()).FirstOrDefault(s => s.IsActive());
            if (first != null) {
                SwitchState(first.GetType());
            }
        }

        protected virtual void Update() {
            if (CurrentState == null) {
                return;
            }

            List<IAiTransitions> transitions = CurrentState.ListTransition;
            transitions.Sort((a, b) => ((IComparable<IAiTransitions>)a).CompareTo(b));
            foreach (IAiTransitions transition in transitions) {
                Type next = transition.CheckTransition(CurrentState);
                if (next != null) {
                    if (next != CurrentState.GetType()) {
                        SwitchState(next);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Leaves the current state and enters the held state of the given type; IsEnabled marks
        /// the one entered.
        /// </summary>
        public void SwitchState(Type stateType) {
            AiState next = _States[stateType];
            if (CurrentState != null) {
                CurrentState.OnExit();
                CurrentState.IsEnabled = false;
            }
            CurrentState = next;
            next.IsEnabled = true;
            next.OnEnter();
        }
    }
}
