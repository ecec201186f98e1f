/*
 * Lets Lua call Cleanup on any object that implements GameMain.ECS.ICleanupSystem. __Register adds
 * that single method to the object table and gives the class table a creator that always raises an
 * error, because an interface has no constructor.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSICleanupSystemWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.ICleanupSystem);
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Cleanup", _m_Cleanup);
			
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.ICleanupSystem does not have a constructor!");
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Cleanup(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver from a colon call such as system:Cleanup(). If that
                // value is not an ICleanupSystem, the cast throws and the catch reports it to Lua.
                GameMain.ECS.ICleanupSystem gen_to_be_invoked = (GameMain.ECS.ICleanupSystem)translator.FastGetCSObj(L, 1);
                    
                gen_to_be_invoked.Cleanup(  );
                
                
                
                // Cleanup returns nothing, so zero Lua results are reported.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
		
		
    }
}
