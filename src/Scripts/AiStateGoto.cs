using System;
using UnityEngine;
using UnityEngine.AI;

namespace Scripts {
    /// <summary>
    /// Goes to a position over the following frames: through the object's NavMeshAgent when it
    /// has one, otherwise straight at Speed. onSuccess is called on arrival; onFailure when the
    /// agent is switched off or loses its path before arriving.
    /// </summary>
    public class AiStateGoto : AiState {
        public float Speed = 3.5f;
        public float StopDistance = 0.1f;
        public EM_GOTO_STATE State { get; private set; }

        private NavMeshAgent _Agent;
        private Vector3 _Position;
        private Action _OnSuccess;
        private Action _OnFailure;

        protected override void Awake() {
            base.Awake();
            _Agent = GetComponent<NavMeshAgent>();
        }

        /// <summary>
        /// Replaces any journey in progress; movement starts on the next Update.
        /// </summary>
        public void GoTo(Vector3 position, Action onSuccess, Action onFailure) {
            _Position = position;
            _OnSuccess = onSuccess;
            _OnFailure = onFailure;
            State = EM_GOTO_STATE.Pulsed;
        }

        protected override void Update() {
            base.Update();
            if (State == EM_GOTO_STATE.Pulsed) {
                if (_Agent != null) {
                    if (!_Agent.enabled) {
                        Finish(EM_GOTO_STATE.Failure, _OnFailure);
                        return;
                    }
                    _Agent.SetDestination(_Position);
                }
                State = EM_GOTO_STATE.Active;
            }
            if (State != EM_GOTO_STATE.Active) {
                return;
            }

            float reach = StopDistance;
            if (_Agent == null) {
                transform.position = Vector3.MoveTowards(transform.position, _Position, Speed * Time.deltaTime);
            } else {
                reach += _Agent.stoppingDistance;
            }

            if (Vector3.Distance(transform.position, _Position) <= reach) {
                Finish(EM_GOTO_STATE.Success, _OnSuccess);
            } else if (_Agent != null && (!_Agent.enabled || (!_Agent.pathPending && !_Agent.hasPath))) {
                Finish(EM_GOTO_STATE.Failure, _OnFailure);
            }
        }

        private void Finish(EM_GOTO_STATE state, Action callback) {
            State = state;
            if (callback != null) {
                callback();
            }
        }
    }
}
