using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class LuaCreator
    {
        /// <summary>
        /// Sets ScriptName after AddComponent; the Lua lookup in Awake reads it, so it only works
        /// if Awake runs after this assignment.
        /// </summary>
        public static LuaComponent CreateLuaComponent(string scriptName)
        {
            IEntity entity = GameContext.Instance.CreateEntity(new GameObject(scriptName));
            LuaComponent luaComponent = entity.AddComponent<LuaComponent>();
            luaComponent.ScriptName = scriptName;
            entity.AddComponent<PropertyComponent>();
            entity.AddComponent<EventComponent>();
            return luaComponent;
        }
    }
}
