/*
 * Camera ECS system with only an empty constructor.
 */
using UnityEngine;
using GameMain.ECS;
namespace Scripts
{
    public class CameraSystem : EcsSystem
    {


        public CameraSystem()
        {
        }

    }
}
