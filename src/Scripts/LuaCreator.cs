using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class LuaCreator
    {
        /// <summary>
        /// The object is named after the script, which LuaComponent's Awake reads before
        /// ScriptName is set here.
        /// </summary>
        public static LuaComponent CreateLuaComponent(string scriptName)
        {
            IEntity entity = GameContext.Instance.CreateEntity(new GameObject(scriptName));
            entity.AddComponent<PropertyComponent>();
            entity.AddComponent<EventComponent>();
            LuaComponent luaComponent = entity.AddComponent<LuaComponent>();
            luaComponent.ScriptName = scriptName;
            return luaComponent;
        }
    }
}
