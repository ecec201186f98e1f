// Stand-in for FairyGUI's engine-side types that the first-commit FairyGUI pieces (src/FairyGUI)
// only name: nothing is drawn, tweened or dispatched here, so they carry no members.
namespace FairyGUI
{
    public class EventContext
    {
    }

    public class DisplayObject
    {
    }

    public class GTweener
    {
    }

    public class VertexBuffer
    {
    }

    public class UpdateContext
    {
    }
}
