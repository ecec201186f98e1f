/*
 * Builds a robot entity on a new GameObject in the game context and attaches, in order, a nav mesh
 * agent and the property, event, transform, body, destroy and resource components. The entity is
 * returned for the caller to set up further.
 */
using UnityEngine;
using UnityEngine.AI;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class EntityCreator
    {

        public static GameMain.ECS.IEntity CreateRedRobot()
        {
            GameMain.ECS.IEntity entity = GameContext.Instance.CreateEntity(new GameObject("Fuck_you"));
            entity.AddComponent<NavMeshAgent>();  
            entity.AddComponent<GameMain.ECS.PropertyComponent>();
            entity.AddComponent<GameMain.ECS.EventComponent>();
            entity.AddComponent<TransformComponent>();
            entity.AddComponent<BodyComponent>();
            entity.AddComponent<DestroyComponent>();//自己主动销毁谁
            entity.AddComponent<ResourceComponent>();
            return entity;
        }
    }
}
