/*
 * Destroy ECS system with only an empty constructor.
 */
using GameMain.ECS;

namespace Scripts {
    //销毁系统
    public class DestroySystem : EcsSystem {
        public DestroySystem() {
        }
    }
}
