/*
 * Attaches an OnBodyChanged handler that returns null; TransformComponent attaches its own handler
 * to the same event.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    public class BodyComponent : EntityComponent {

        public override void Initialize(IEntity entity) {
            base.Initialize(entity);

            AttachMethod(E_EVT.OnBodyChanged, delegate(object[] arguments) {
                return null;
            });

            
        }
    }
}
