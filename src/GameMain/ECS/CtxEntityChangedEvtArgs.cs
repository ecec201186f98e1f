/*
 * Event arguments pairing a context with an entity. Create fills both in one call, and Clear does
 * nothing, so the values stay set.
 */
namespace GameMain.ECS
{
    public class CtxEntityChangedEvtArgs : BaseEvtArgs
    {
        public IContext Context { get; set; }
        public IEntity Entity { get; set; }

        public static CtxEntityChangedEvtArgs Create(IContext c, IEntity e) {
            return new CtxEntityChangedEvtArgs() {
                Context = c,
                Entity = e,
            };
        }


        public override void Clear()
        {
        }
    }
}
