/*
 * Event arguments pairing a context with a group. Create sets both in one call, and Clear leaves
 * them unchanged.
 */
namespace GameMain.ECS
{
    public class CtxGroupChangedEvtArgs : BaseEvtArgs
    {
        public IContext Context { get; set; }
        public IGroup Group { get; set; }
        public static CtxGroupChangedEvtArgs Create(IContext c, IGroup g) {
            return new CtxGroupChangedEvtArgs() {
                Context = c,
                Group = g,
            };
        }

        public override void Clear()
        {
        }
    }
    
}
