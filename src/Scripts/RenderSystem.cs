/*
 * Render ECS system with only an empty constructor.
 */
using UnityEngine;
using GameMain.ECS;
namespace Scripts
{
    public class RenderSystem : EcsSystem
    {


        public RenderSystem()
        {
        }

    

    }
}
