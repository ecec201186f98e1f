/*
 * Sensor ECS system with only an empty constructor.
 */
using GameMain.ECS;

namespace Scripts {
    public class SensorSystem : EcsSystem {
        public SensorSystem() {
        }
    }
}
