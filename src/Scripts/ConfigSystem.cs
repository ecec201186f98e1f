/*
 * Config ECS system with only an empty constructor.
 */
using UnityEngine;
using GameMain.ECS;
namespace Scripts
{
    public class ConfigSystem : EcsSystem
    {


        public ConfigSystem()
        {
        }

    }
}
