/*
 * Exposes a CapsuleCollider field and, unlike the Attach calls elsewhere, declares the
 * OnAttachCapsuleCollider event with a handler that returns null.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    public class ColliderCapsuleComponent : EntityComponent
    {
        public CapsuleCollider CapsuleCollider;

        public override void Initialize(IEntity entity) {
            base.Initialize(entity);
            DeclareMethod(E_EVT.OnAttachCapsuleCollider, delegate(object[] arguments) {
                return null;
            });
        }
    }
}
