/*
 * Binds GameMain.ECS.ICollisionHandler for Lua so scripts can call CollisionExists and
 * HandleCollision on a pair of entities. __Register fills the object table with these two methods
 * and installs a creator that only raises an error. Both callbacks read the handler from stack
 * slot 1 and the two IEntity arguments from slots 2 and 3, in that order, and forward them
 * unchanged. CollisionExists pushes its bool result, while HandleCollision returns no values.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSICollisionHandlerWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.ICollisionHandler);
			// These counts declare two methods and no getters or setters, matching the two
			// RegisterFunc calls below.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CollisionExists", _m_CollisionExists);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleCollision", _m_HandleCollision);
			
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.ICollisionHandler does not have a constructor!");
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CollisionExists(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICollisionHandler gen_to_be_invoked = (GameMain.ECS.ICollisionHandler)translator.FastGetCSObj(L, 1);
            
			    
                // Each entity is converted with IEntity as the target type. A value that converts
                // to some other type fails the cast and is reported to Lua through the catch.
                GameMain.ECS.IEntity _entity1 = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                GameMain.ECS.IEntity _entity2 = (GameMain.ECS.IEntity)translator.GetObject(L, 3, typeof(GameMain.ECS.IEntity));
                    
                bool gen_ret = gen_to_be_invoked.CollisionExists( _entity1, _entity2 );
                // The C# bool becomes a Lua boolean, and returning 1 tells Lua that one result is
                // on the stack.
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HandleCollision(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.ICollisionHandler gen_to_be_invoked = (GameMain.ECS.ICollisionHandler)translator.FastGetCSObj(L, 1);
            
			    
                GameMain.ECS.IEntity _entity1 = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                GameMain.ECS.IEntity _entity2 = (GameMain.ECS.IEntity)translator.GetObject(L, 3, typeof(GameMain.ECS.IEntity));
                    
                // Argument order is kept: handler:HandleCollision(a, b) passes a as entity1 and b
                // as entity2.
                gen_to_be_invoked.HandleCollision( _entity1, _entity2 );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
		
		
    }
}
