/*
 * Exposes five GameMain.ECS.IContext methods to Lua: CreateEntity from a GameObject, IsHasEntity
 * for an entity, GetEntities, DestroyAllEntities, and GetGroup for a matcher. __Register declares
 * these five methods and no getters or setters, and the class creator only raises an error. Each
 * callback takes the context from stack slot 1 and any argument from slot 2. The three methods
 * that return values push exactly one result, and DestroyAllEntities pushes none.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using RealStatePtr = System.IntPtr;
    public class GameMainECSIContextWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameMain.ECS.IContext);
			Utils.BeginObjectRegister(type, L, translator, 0, 5, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateEntity", _m_CreateEntity);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsHasEntity", _m_IsHasEntity);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEntities", _m_GetEntities);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyAllEntities", _m_DestroyAllEntities);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGroup", _m_GetGroup);
			
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "GameMain.ECS.IContext does not have a constructor!");
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateEntity(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IContext gen_to_be_invoked = (GameMain.ECS.IContext)translator.FastGetCSObj(L, 1);
            
			    
                // The GameObject is converted from slot 2 with UnityEngine.GameObject as the
                // target type. A Lua value of another kind makes the cast throw, and the throw is
                // reported as a Lua error.
                UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    GameMain.ECS.IEntity gen_ret = gen_to_be_invoked.CreateEntity( _go );
                // The result is typed only as the IEntity interface, so PushAny is used to push
                // the value according to its runtime type.
                translator.PushAny(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsHasEntity(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IContext gen_to_be_invoked = (GameMain.ECS.IContext)translator.FastGetCSObj(L, 1);
            
			    
                // The entity to query arrives in slot 2 and is cast to IEntity before the call.
                GameMain.ECS.IEntity _e = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                    
                bool gen_ret = gen_to_be_invoked.IsHasEntity( _e );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEntities(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IContext gen_to_be_invoked = (GameMain.ECS.IContext)translator.FastGetCSObj(L, 1);
            
                
                    GameMain.ECS.IEntity[] gen_ret = gen_to_be_invoked.GetEntities(  );
                // The IEntity array is pushed as a single value, so Lua receives one result for
                // the whole array rather than one per entity.
                translator.Push(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DestroyAllEntities(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IContext gen_to_be_invoked = (GameMain.ECS.IContext)translator.FastGetCSObj(L, 1);
                    
                // Nothing is read beyond the receiver and nothing is returned, so Lua gets zero
                // results.
                gen_to_be_invoked.DestroyAllEntities(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetGroup(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IContext gen_to_be_invoked = (GameMain.ECS.IContext)translator.FastGetCSObj(L, 1);
            
			    
                // The matcher in slot 2 is converted with IMatcher as the target type.
                GameMain.ECS.IMatcher _matcher = (GameMain.ECS.IMatcher)translator.GetObject(L, 2, typeof(GameMain.ECS.IMatcher));
                    
                    GameMain.ECS.IGroup gen_ret = gen_to_be_invoked.GetGroup( _matcher );
                // GetGroup's result is typed as the IGroup interface, so PushAny pushes it by its
                // runtime type, as CreateEntity does.
                translator.PushAny(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                // Exceptions from the matcher conversion or from GetGroup itself become a Lua
                // error that holds the full exception text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
		
		
    }
}
