/*
 * Caches the entity's transform and NavMeshAgent at Initialize, and swaps the cached transform
 * whenever the body changes.
 */
using GameMain.ECS;
using UnityEngine;
using UnityEngine.AI;

namespace Scripts
{
    public class TransformComponent : EntityComponent {
        public Transform Transform;
        public NavMeshAgent MeshAgent { get; set; }
        public float MaxSpeed = 0.1f;

        public Vector3 Velocity;

        public override void Initialize(IEntity entity) {
            base.Initialize(entity);
            MeshAgent = entity.GameObject.GetComponent<NavMeshAgent>();
            Transform = entity.GameObject.transform;
            AttachMethod(E_EVT.OnBodyChanged, delegate(object[] arguments) {
                // The as cast leaves Transform null when argument 0 is not a Transform.
                Transform = arguments[0] as Transform;
                return null;
            });
        }
    }
}
