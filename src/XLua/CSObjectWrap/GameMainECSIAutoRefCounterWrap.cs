/*
 * Exposes objects that implement GameMain.ECS.IAutoRefCounter to Lua through xLua. __Register
 * builds the per-object table with Retain, Release and a read-only Count, and builds a class table
 * whose creator only raises an error. Each callback finds the translator for the Lua state and
 * reads the receiver from stack slot 1. It then converts any further arguments from the following
 * slots, calls the C# member, and returns how many values it left on the Lua stack. A C# exception
 * becomes a Lua error carrying the exception's text.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSIAutoRefCounterWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.IAutoRefCounter);
			// The counts after the translator are no metamethods, two methods, one getter and no
			// setters. They must match the RegisterFunc calls that follow, before
			// EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 1, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Retain", _m_Retain);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Count", _g_get_Count);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // An interface cannot be built from Lua, so the creator passed here is
		    // __CreateInstance, which fails on every call.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.IAutoRefCounter does not have a constructor!");
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Retain(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IAutoRefCounter gen_to_be_invoked = (GameMain.ECS.IAutoRefCounter)translator.FastGetCSObj(L, 1);
            
			    
                // GetObject is asked for a plain object, so any Lua value in slot 2 is accepted
                // and converted by the translator's default rules.
                object _item = translator.GetObject(L, 2, typeof(object));
                    
                gen_to_be_invoked.Retain( _item );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error carries the
                // exception type, message and stack trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Release(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IAutoRefCounter gen_to_be_invoked = (GameMain.ECS.IAutoRefCounter)translator.FastGetCSObj(L, 1);
            
			    
                object _ref = translator.GetObject(L, 2, typeof(object));
                    
                gen_to_be_invoked.Release( _ref );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Count(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IAutoRefCounter gen_to_be_invoked = (GameMain.ECS.IAutoRefCounter)translator.FastGetCSObj(L, 1);
            
			
                // Count is pushed inside the try, while the return of one value sits after it, so
                // only the success path reaches that return.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.Count);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
		
		
    }
}
