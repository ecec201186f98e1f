/*
 * Gives Lua read and write access to the three index lists of a GameMain.ECS.ICompoundMatcher:
 * AllOfIndices, AnyOfIndices and NoneOfIndices. There are no methods. __Register declares three
 * getters and three setters, one of each per property, plus a creator that only raises an error.
 * Getters push the current array back to Lua and report one result. Setters convert the assigned
 * value to string[] and report none.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSICompoundMatcherWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.ICompoundMatcher);
			// The last two counts, three getters and three setters, must equal the number of
			// GETTER_IDX and SETTER_IDX registrations below. No methods are registered.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3);
			
			
			
			
			// The getter and setter are registered under the same name. Lua reads
			// matcher.AllOfIndices through the getter table and assigns it through the setter
			// table.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllOfIndices", _g_get_AllOfIndices);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AnyOfIndices", _g_get_AnyOfIndices);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NoneOfIndices", _g_get_NoneOfIndices);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllOfIndices", _s_set_AllOfIndices);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AnyOfIndices", _s_set_AnyOfIndices);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NoneOfIndices", _s_set_NoneOfIndices);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.ICompoundMatcher does not have a constructor!");
        }
        
		
        
		
		
		
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AllOfIndices(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
            
			
                // The string array goes to translator.Push, which chooses its Lua form. The value
                // is pushed inside the try, and the one result is reported after it.
                translator.Push(L, gen_to_be_invoked.AllOfIndices);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AnyOfIndices(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
            
			
                // Works the same way as the AllOfIndices getter, reading AnyOfIndices instead.
                translator.Push(L, gen_to_be_invoked.AnyOfIndices);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NoneOfIndices(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
            
			
                // Works the same way for NoneOfIndices. An exception here skips the return 1 and
                // becomes a Lua error.
                translator.Push(L, gen_to_be_invoked.NoneOfIndices);
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AllOfIndices(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
                // For an assignment, the object is in slot 1 and the new value is in slot 2. The
                // value is converted with string[] as the target type before it is stored.
                gen_to_be_invoked.AllOfIndices = (string[])translator.GetObject(L, 2, typeof(string[]));
            } catch(System.Exception gen_e) {
                // A failed conversion or a throwing setter lands here. When the conversion fails,
                // the property is not assigned.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing on the Lua stack, so it reports zero results.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AnyOfIndices(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
                // AnyOfIndices takes its new value from slot 2, exactly as AllOfIndices does.
                gen_to_be_invoked.AnyOfIndices = (string[])translator.GetObject(L, 2, typeof(string[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NoneOfIndices(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICompoundMatcher gen_to_be_invoked = (GameMain.ECS.ICompoundMatcher)translator.FastGetCSObj(L, 1);
                // NoneOfIndices uses the same conversion. If GetObject yields an object that is
                // not a string[], the cast throws and nothing is stored.
                gen_to_be_invoked.NoneOfIndices = (string[])translator.GetObject(L, 2, typeof(string[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
    }
}
