/*
 * Collision ECS system with only an empty constructor.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    //碰撞系统
    public class CollisionSystem : EcsSystem {
        public CollisionSystem() {
        }
    }
}
