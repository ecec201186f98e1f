/*
 * Exposes the GameMain.ECS.IInitializeSystem interface to Lua with one instance method,
 * Initialize, on the object metatable, and a class table whose constructor raises an error because
 * an interface cannot be instantiated. The Initialize callback takes the system from stack slot 1,
 * calls it with no arguments and returns no values, turning any C# exception into a Lua error.
 */
#pragma warning disable CS0219
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class GameMainECSIInitializeSystemWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameMain.ECS.IInitializeSystem);
			// One method and no getters or setters, matching the single registration below.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                return LuaAPI.luaL_error(L, "GameMain.ECS.IInitializeSystem does not have a constructor!");
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
		}
        }
        
		
        
		
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Initialize(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IInitializeSystem gen_to_be_invoked = (GameMain.ECS.IInitializeSystem)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                    // Arguments after the receiver are not read, and nothing is pushed back to
                    // Lua.
                    gen_to_be_invoked.Initialize(  );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
		
		
		
		
    }
}
