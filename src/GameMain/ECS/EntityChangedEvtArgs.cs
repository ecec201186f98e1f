/*
 * Event arguments describing a component change on an entity: the entity, the component type as a
 * string, and the component instance. Create sets all three; Clear is empty.
 */
namespace GameMain.ECS
{
    public sealed class EntityChangedEvtArgs : BaseEvtArgs
    {
        public IEntity Entity { get; set; }
        /// <summary>
        /// 修改的组件名称
        /// </summary>
        public string ComType { get; set; }
        /// <summary>
        /// 修改的组件实例
        /// </summary>
        public IComponent Component { get; set; }

        public EntityChangedEvtArgs() { }

        public static EntityChangedEvtArgs Create(IEntity entity, string comType, IComponent com)
        {
            return new EntityChangedEvtArgs
            {
                Entity = entity,
                ComType = comType,
                Component = com,
            };
        }

        public override void Clear()
        {
        }
    }
}
