/*
 * Defines an entity component with no fields or methods, so only its presence on an entity can be
 * observed.
 */
using GameMain.ECS;

namespace Scripts
{
    public class DestroyComponent : EntityComponent
    {
    }
}
