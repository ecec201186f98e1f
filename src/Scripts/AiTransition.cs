/*
 * Transition rule for AI states that pairs a priority with a check delegate; given a state, the
 * delegate returns the Type of the state to move to, and comparison orders higher priorities
 * first.
 */
using System;
using UnityEngine;

namespace Scripts {
    public class AiTransition : IAiTransitions, IComparable<IAiTransitions> {
        private readonly int _Priority;
        private readonly Func<IAiState, Type> _FuncCheck;

        public AiTransition(int priority, Func<IAiState, Type> funcCheck) {
            _Priority = priority;
            _FuncCheck = funcCheck;
        }

        public Type CheckTransition(IAiState state) {
            return _FuncCheck.Invoke(state);
        }

        public int GetPriority() {
            return _Priority;
        }

        public int CompareTo(IAiTransitions other) {
            // The negated comparison gives descending order: priority 5 against 2 yields -1, so a
            // sorted list puts 5 ahead.
            return -GetPriority().CompareTo(other.GetPriority());
        }
    }
}
