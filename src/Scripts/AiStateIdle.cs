/*
 * Idle AI state that adds an Animator reference to AiState and forwards each lifecycle hook to the
 * base, keeping the base Awake that creates the transition list.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    public class AiStateIdle : AiState{
        public Animator Animator;

        protected override void Awake() {
            base.Awake();
        }

        protected override void Start() {
            base.Start();
        }

        public override void OnEnter(){
            base.OnEnter();
        }

        public override void OnExit(){
            base.OnExit();
        }

    }
}
