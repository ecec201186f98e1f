/*
 * ECS system for AI that declares groups for state-machine, goto and idle entities; Initialize and
 * Execute only defer to the EcsSystem base.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    public class AiSystem : EcsSystem {
        private int I;
        private int C;
        private IGroup _AIStateMachineGroup;
        private IGroup _AIStateGotoGroup;
        private IGroup _AIStateIdleGroup;

        public override void Initialize(){
            base.Initialize();
        }

        public override void Execute(){
            base.Execute();
        }


    }
}
