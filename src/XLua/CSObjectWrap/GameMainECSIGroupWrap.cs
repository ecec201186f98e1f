/*
 * Exposes the GameMain.ECS.IGroup interface to Lua: __Register puts five instance methods and
 * three event accessors on the object metatable, and sets up a class table whose constructor only
 * raises an error. Method callbacks take the group from stack slot 1 and convert the remaining
 * slots to entities, string indexes and components. They then call the interface and push at most
 * one result. The event callbacks take a "+" or "-" string in slot 2 and a Lua function in slot 3,
 * and add or remove the converted handler on the matching C# event. Every managed exception is
 * caught and reported as a Lua error.
 */
#pragma warning disable CS0219
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class GameMainECSIGroupWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameMain.ECS.IGroup);
			// The counts declare no metamethods, eight methods and no getters or setters; the
			// three events are registered as methods, so they make up the eight together with the
			// five ordinary methods.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEntities", _m_GetEntities);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFirstEntity", _m_GetFirstEntity);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleEntitySilently", _m_HandleEntitySilently);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleEntity", _m_HandleEntity);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateEntity", _m_UpdateEntity);
			// Events register under METHOD_IDX, so Lua reaches them as calls such as
			// group:OnEntityAdded("+", fn) rather than through properties.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEntityAdded", _e_OnEntityAdded);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEntityRemoved", _e_OnEntityRemoved);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEntityUpdated", _e_OnEntityUpdated);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // Calling the IGroup type from Lua reaches __CreateInstance, which can only fail.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // IGroup is an interface, so construction from Lua always ends in this error.
                return LuaAPI.luaL_error(L, "GameMain.ECS.IGroup does not have a constructor!");
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
		}
        }
        
		
        
		
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEntities(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        GameMain.ECS.IEntity[] gen_ret = gen_to_be_invoked.GetEntities(  );
                        // Push with the declared IEntity[] type sends the whole array as one
                        // value, so Lua gets one result rather than one per entity.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFirstEntity(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        GameMain.ECS.IEntity gen_ret = gen_to_be_invoked.GetFirstEntity(  );
                        // PushAny pushes the entity by its runtime type, and a null result reaches
                        // Lua as nil.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HandleEntitySilently(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
            
            
                {
                    // GetObject converts slot 2 toward IEntity, and the cast then requires the
                    // result to implement it; a failing cast throws and is reported as a Lua
                    // error.
                    GameMain.ECS.IEntity entity = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                    
                    gen_to_be_invoked.HandleEntitySilently( entity );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HandleEntity(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
            
            
                {
                    GameMain.ECS.IEntity entity = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                    // The index in slot 3 is read as a string, so an integer Lua index 3 arrives
                    // as "3", and a table or nil arrives as null.
                    string index = LuaAPI.lua_tostring(L, 3);
                    // newValue in slot 4 must convert to an IComponent or be nil; any other object
                    // fails the cast.
                    GameMain.ECS.IComponent newValue = (GameMain.ECS.IComponent)translator.GetObject(L, 4, typeof(GameMain.ECS.IComponent));
                    
                    gen_to_be_invoked.HandleEntity( entity, index, newValue );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateEntity(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
            
            
                {
                    GameMain.ECS.IEntity entity = (GameMain.ECS.IEntity)translator.GetObject(L, 2, typeof(GameMain.ECS.IEntity));
                    string index = LuaAPI.lua_tostring(L, 3);
                    GameMain.ECS.IComponent newValue = (GameMain.ECS.IComponent)translator.GetObject(L, 4, typeof(GameMain.ECS.IComponent));
                    // oldValue comes from slot 5 after newValue, so Lua passes entity, index, new
                    // value, then old value in that order.
                    GameMain.ECS.IComponent oldValue = (GameMain.ECS.IComponent)translator.GetObject(L, 5, typeof(GameMain.ECS.IComponent));
                    
                    gen_to_be_invoked.UpdateEntity( entity, index, newValue, oldValue );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnEntityAdded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The count includes the receiver, so the expected call group:OnEntityAdded("+",
                // fn) gives 3.
                int gen_param_count = LuaAPI.lua_gettop(L);
                GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
                // The delegate is read before the count or the operator is checked, so a nil
                // handler gives the "#3 need" error even when the other arguments are also wrong.
                System.EventHandler<GameMain.ECS.GroupChangedEvtArgs> gen_delegate = translator.GetDelegate<System.EventHandler<GameMain.ECS.GroupChangedEvtArgs>>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.EventHandler<GameMain.ECS.GroupChangedEvtArgs>!");
                }
                
                if (gen_param_count == 3)
                {
                    
                    // xlua_is_eq_str compares slot 2 with the literal; "+" subscribes the handler,
                    // "-" unsubscribes it, and each branch returns without pushing anything.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        
                        gen_to_be_invoked.OnEntityAdded += gen_delegate;
                        return 0;
                        
                    } 
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        
                        gen_to_be_invoked.OnEntityAdded -= gen_delegate;
                        return 0;
                        
                    } 
                    
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 3 or slot 2 is neither "+" nor "-", for example
            // group:OnEntityAdded("add", fn).
            LuaAPI.luaL_error(L, "invalid arguments to GameMain.ECS.IGroup.OnEntityAdded!");
            return 0;
        }
        
        /// <summary>
        /// Follows the same "+" and "-" protocol as OnEntityAdded, acting on the OnEntityRemoved
        /// event.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnEntityRemoved(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
                System.EventHandler<GameMain.ECS.GroupChangedEvtArgs> gen_delegate = translator.GetDelegate<System.EventHandler<GameMain.ECS.GroupChangedEvtArgs>>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.EventHandler<GameMain.ECS.GroupChangedEvtArgs>!");
                }
                
                if (gen_param_count == 3)
                {
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        
                        gen_to_be_invoked.OnEntityRemoved += gen_delegate;
                        return 0;
                        
                    } 
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        
                        gen_to_be_invoked.OnEntityRemoved -= gen_delegate;
                        return 0;
                        
                    } 
                    
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to GameMain.ECS.IGroup.OnEntityRemoved!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnEntityUpdated(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                GameMain.ECS.IGroup gen_to_be_invoked = (GameMain.ECS.IGroup)translator.FastGetCSObj(L, 1);
                // Same protocol, but the handler type takes GroupUpdatedEvtArgs instead of
                // GroupChangedEvtArgs, so the Lua function is converted to a different delegate
                // type.
                System.EventHandler<GameMain.ECS.GroupUpdatedEvtArgs> gen_delegate = translator.GetDelegate<System.EventHandler<GameMain.ECS.GroupUpdatedEvtArgs>>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.EventHandler<GameMain.ECS.GroupUpdatedEvtArgs>!");
                }
                
                if (gen_param_count == 3)
                {
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        
                        gen_to_be_invoked.OnEntityUpdated += gen_delegate;
                        return 0;
                        
                    } 
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        
                        gen_to_be_invoked.OnEntityUpdated -= gen_delegate;
                        return 0;
                        
                    } 
                    
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to GameMain.ECS.IGroup.OnEntityUpdated!");
            return 0;
        }
		
		
		
		
    }
}
