/*
 * Exposes the GameMain.ECS.ILogger interface to Lua through four instance methods, one per
 * severity name, plus a class table whose constructor raises an error. All four method callbacks
 * have the same shape: the logger comes from stack slot 1, the message string from slot 2, and all
 * further arguments are gathered into an object array before the matching ILogger method is
 * called. None of them pushes a result, and any C# exception becomes a Lua error.
 */
#pragma warning disable CS0219
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class GameMainECSILoggerWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameMain.ECS.ILogger);
			// Four methods and no getters or setters, matching the registrations below.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Log", _m_Log);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Warn", _m_Warn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Error", _m_Error);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Exception", _m_Exception);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                return LuaAPI.luaL_error(L, "GameMain.ECS.ILogger does not have a constructor!");
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
		}
        }
        
		
        
		
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Log(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.ILogger gen_to_be_invoked = (GameMain.ECS.ILogger)translator.FastGetCSObj(L, 1);
            
            
                {
                    // A numeric message is converted to its string form, and a message that is
                    // neither string nor number becomes null.
                    string message = LuaAPI.lua_tostring(L, 2);
                    // GetParams gathers slots 3 to the top into one array, so logger:Log("msg", 2,
                    // 5) passes the message plus a two-element array; with no extra arguments the
                    // array is empty.
                    object[] param = translator.GetParams<object>(L, 3);
                    
                    gen_to_be_invoked.Log( message, param );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        /// <summary>
        /// Warn unpacks its arguments exactly as Log does; only the interface method differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Warn(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.ILogger gen_to_be_invoked = (GameMain.ECS.ILogger)translator.FastGetCSObj(L, 1);
            
            
                {
                    string message = LuaAPI.lua_tostring(L, 2);
                    object[] param = translator.GetParams<object>(L, 3);
                    
                    gen_to_be_invoked.Warn( message, param );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        /// <summary>
        /// Same layout as Log: message in slot 2 and the remaining arguments as an array.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Error(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.ILogger gen_to_be_invoked = (GameMain.ECS.ILogger)translator.FastGetCSObj(L, 1);
            
            
                {
                    string message = LuaAPI.lua_tostring(L, 2);
                    object[] param = translator.GetParams<object>(L, 3);
                    
                    gen_to_be_invoked.Error( message, param );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        /// <summary>
        /// Exception takes a message string and extra arguments like the other three, not a C#
        /// exception object, so Lua passes the same layout.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Exception(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.ILogger gen_to_be_invoked = (GameMain.ECS.ILogger)translator.FastGetCSObj(L, 1);
            
            
                {
                    string message = LuaAPI.lua_tostring(L, 2);
                    object[] param = translator.GetParams<object>(L, 3);
                    
                    gen_to_be_invoked.Exception( message, param );
                    
                    
                    
                    // No value is pushed, so the Lua call returns nothing.
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
		
		
		
		
    }
}
