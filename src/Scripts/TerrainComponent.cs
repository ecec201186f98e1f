/*
 * Defines an entity component with no fields or methods.
 */
using GameMain.ECS;

namespace Scripts
{
    public class TerrainComponent : EntityComponent
    {

    }
}
