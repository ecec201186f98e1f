/*
 * Movement system that, on Initialize, gets the context group matched by TransformComponent and
 * subscribes an empty handler to its entity-added event; Execute only calls the base.
 */
using UnityEngine;
using GameMain.ECS;

namespace Scripts
{
    public class MovementSystem : EcsSystem
    {
        private IEntity[] _Entities;
        private IGroup _Group;

        public override void Initialize(){
            base.Initialize();

            _Group = _Context.GetGroup(Matcher.AllOf(typeof(TransformComponent).FullName,typeof(TransformComponent).FullName));
            _Group.OnEntityAdded += (sender, args) => {
             
            };
        }

        public override void Execute(){
            base.Execute();
        }
        
    }
}
