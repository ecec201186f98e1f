/*
 * Exposes GameMain.ECS.IComponent to Lua. Scripts can call Initialize with an entity, call Load
 * with no arguments, and read the component's Name. __Register declares two methods, one getter
 * and no setters, so Name cannot be assigned from Lua through this binding. As with the other
 * interface wrappers, the class creator only raises an error.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSIComponentWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.IComponent);
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 1, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.IComponent does not have a constructor!");
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Initialize(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the component itself. If Lua passes something that is not an
                // IComponent, the cast fails and is reported as a Lua error.
                GameMain.ECS.IComponent gen_to_be_invoked = (GameMain.ECS.IComponent)translator.FastGetCSObj(L, 1);
            
			    
                // The entity comes from slot 2 and is converted to IEntity before Initialize sees
                // it.
                GameMain.ECS.IEntity _entity = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                    
                gen_to_be_invoked.Initialize( _entity );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Load(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IComponent gen_to_be_invoked = (GameMain.ECS.IComponent)translator.FastGetCSObj(L, 1);
                    
                // Load takes no arguments, and this callback never reads past slot 1, so any extra
                // values Lua passes are ignored.
                gen_to_be_invoked.Load(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Name(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IComponent gen_to_be_invoked = (GameMain.ECS.IComponent)translator.FastGetCSObj(L, 1);
            
			
                // Name is pushed as a Lua string, and the return after the try counts it as the
                // single result.
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.Name);
            
            } catch(System.Exception gen_e) {
                // Exceptions from the getter, including a failed cast of the receiver, end here
                // and skip the trailing return 1.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
		
		
    }
}
