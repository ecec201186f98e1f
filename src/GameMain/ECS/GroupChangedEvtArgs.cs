/*
 * Event arguments for group notifications. One type reports a component change for an entity in a
 * group, and the other also carries a second component. Each Create factory sets every property in
 * one call, and both Clear methods are empty.
 */
namespace GameMain.ECS {
    /// <summary>
    /// Carries the group, the entity, the component type name and the component instance.
    /// </summary>
    public class GroupChangedEvtArgs : BaseEvtArgs
    {
        public IGroup Group { get; set; }
        public IEntity Entity { get; set; }

        public string ComType { get; set; }
        public IComponent Component { get; set; }
        
        public static GroupChangedEvtArgs Create(IGroup group,IEntity entity,string comType,IComponent component) {
            return new GroupChangedEvtArgs {
                Group = group,
                Entity = entity,
                ComType = comType,
                Component = component
            };
        }
        public override void Clear()
        {
        }
    }

    /// <summary>
    /// Holds the same fields as GroupChangedEvtArgs plus NewComponent, so one ComType comes with
    /// both Component and NewComponent.
    /// </summary>
    public class GroupUpdatedEvtArgs : BaseEvtArgs
    {
        public IGroup Group { get; set; }
        public IEntity Entity { get; set; }

        public string ComType { get; set; }
        public IComponent Component { get; set; }
        public IComponent NewComponent { get; set; }
        
        public static GroupUpdatedEvtArgs Create(IGroup group,IEntity entity,string comType,IComponent component,IComponent newComponent) {
            return new GroupUpdatedEvtArgs {
                Group = group,
                Entity = entity,
                ComType = comType,
                Component = component,
                NewComponent = newComponent,
            };
        }
        public override void Clear()
        {
        }
    }
} // namespace GameMain.ECS
