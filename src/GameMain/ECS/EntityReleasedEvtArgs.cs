/*
 * Event arguments carrying a released entity. Create sets it, and Clear does nothing.
 */
namespace GameMain.ECS
{
    public sealed class EntityReleasedEvtArgs : BaseEvtArgs
    {
        public IEntity Entity { get; set; }

        public EntityReleasedEvtArgs(){}

        public static EntityReleasedEvtArgs Create(IEntity entity) {
            return new EntityReleasedEvtArgs {
                Entity = entity,
            };
        }

        public override void Clear() {}
    }
}
