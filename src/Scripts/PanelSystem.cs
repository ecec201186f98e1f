/*
 * Panel ECS system whose Initialize and Execute only call the EcsSystem base.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    public class PanelSystem : EcsSystem {
        private Group _Group;
        public override void Initialize() {
            base.Initialize();
        }

        public override void Execute() {
            base.Execute();
            
        }
    }
}
