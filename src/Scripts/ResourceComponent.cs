/*
 * Defines a resource component that adds nothing to the base initialization.
 */
using GameMain.ECS;
using UnityEngine;
namespace Scripts
{
    public class ResourceComponent : EntityComponent
    {
        public override void Initialize(IEntity entity)
        {
            base.Initialize(entity);
        }
    }
}
