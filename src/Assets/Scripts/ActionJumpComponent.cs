/*
 * Declares an entity component type that adds no members of its own to EntityComponent.
 */
using GameMain.ECS;

namespace Assets.Scripts
{
    public class ActionJumpComponent : EntityComponent
    {
    }
}
