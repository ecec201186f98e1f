/*
 * Base MonoBehaviour for AI states. Awake creates an empty transition list, SetSM stores the
 * owning state machine, and IsActive reports the component's enabled flag. The Unity callbacks,
 * OnEnter and OnExit are empty virtual hooks for subclasses.
 */
using UnityEngine;
using System.Collections.Generic;
using GameMain.ECS;

namespace Scripts {
    public  class AiState: MonoBehaviour,IAiState{
        protected StateMachine _SM;
        private   int         _Priority;
        public bool IsEnabled { get; set; }
        public List<IAiTransitions> ListTransition { get; set; }

        /// <summary>
        /// A subclass that overrides Awake must call base.Awake, or ListTransition stays null.
        /// </summary>
        protected virtual void Awake(){
            ListTransition = new List<IAiTransitions>();
        }

        protected virtual void Start(){
            
        }

        protected virtual void FixedUpdate(){
            
        }

        protected virtual void Update(){
            
        }

        public virtual void SetSM(StateMachine sm){
            _SM = sm;
        }

        public int GetPriority(){
            return _Priority;
        }

        /// <summary>
        /// Reads the MonoBehaviour enabled flag, not the IsEnabled property.
        /// </summary>
        public bool IsActive(){
            return this.enabled;
        }

        public virtual void OnEnter(){
            
        }

        public virtual void OnExit(){

        }
    }
}
