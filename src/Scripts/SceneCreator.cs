/*
 * Builds a terrain entity on a new GameObject and attaches the property, event, transform and
 * resource components. The method is an instance method, so it needs a SceneCreator object.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class SceneCreator
    {
        public IEntity CreateTerrian()
        {
            IEntity entity = GameContext.Instance.CreateEntity(new GameObject("Terrian"));
            entity.AddComponent<PropertyComponent>();
            entity.AddComponent<EventComponent>();
            entity.AddComponent<TransformComponent>();
            entity.AddComponent<ResourceComponent>();
            return entity;
        }
    }
}
