/*
 * Declares an empty class with no fields, properties or methods.
 */
namespace GameMain.ECS
{
    public class ComponentEvent
    {
    }
}
