/*
 * Exposes the GameMain.ECS.IFeature interface to Lua through xLua: __Register adds its twelve
 * methods and the VariableContainer and MethodContainer properties to the object metatable, and
 * sets up a class table whose constructor only raises an error. Each static callback receives the
 * Lua state and looks up the ObjectTranslator for that state. It takes the feature object from
 * stack slot 1, reads the remaining arguments from slot 2 onward, calls the interface member and
 * pushes any result back. Callbacks for members with a result push one value and return 1; the
 * others return 0. Every managed exception is caught and turned into a Lua error, so none escapes
 * into native code.
 */
#pragma warning disable CS0219
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System.Reflection;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state between calls, since each callback fetches
    /// the translator again for the Lua state it is given.
    /// </summary>
    public class GameMainECSIFeatureWrap 
    {
        /// <summary>
        /// Registration runs in two bracketed phases: instance members between BeginObjectRegister
        /// and EndObjectRegister, then the type's class table between BeginClassRegister and
        /// EndClassRegister, each Begin closed by its matching End before the next phase starts.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator maps between C# objects and Lua values for this state L, and every
			// registration call below needs it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameMain.ECS.IFeature);
			// The last three counts match the registrations that follow: 12 methods, 2 getters and
			// 2 setters; keep them in step when a member is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 12, 2, 2);
			
			// Each name is the key Lua uses in a colon call, for example
			// feature:GetVariable("hp"), and is bound to the static callback that unpacks that
			// call.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVariable", _m_GetVariable);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ModifyVariable", _m_ModifyVariable);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeclareVariable", _m_DeclareVariable);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveVariable", _m_RemoveVariable);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVariableValue", _m_GetVariableValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Bind", _m_Bind);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Unbind", _m_Unbind);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeclareMethod", _m_DeclareMethod);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UndeclareMethod", _m_UndeclareMethod);
			// The key keeps the interface's own spelling, so Lua scripts have to call
			// AttatchMethod exactly as written here.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttatchMethod", _m_AttatchMethod);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMethod", _m_GetMethod);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Invoke", _m_Invoke);
			
			
			// Getter and setter entries send a read of feature.VariableContainer or an assignment
			// to it to the _g_ and _s_ callbacks instead of treating the name as a method.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "VariableContainer", _g_get_VariableContainer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MethodContainer", _g_get_MethodContainer);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "VariableContainer", _s_set_VariableContainer);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MethodContainer", _s_set_MethodContainer);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // __CreateInstance becomes the handler for calling the type from Lua, so such a call
		    // reaches the error below; the two trailing zeros register no static getters or
		    // setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// The attribute lets this static method be passed to native Lua as a callback under AOT
		/// compilation such as IL2CPP; every callback in this class carries it for the same reason.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // IFeature is an interface, so there is nothing to construct; any call from Lua,
                // with any number of arguments, ends in this error.
                return LuaAPI.luaL_error(L, "GameMain.ECS.IFeature does not have a constructor!");
            
        } catch(System.Exception __gen_e) {
			// Concatenation uses the exception's ToString, so the Lua error message carries the
			// exception type, its message and its stack trace.
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
		}
        }
        
		
        
		
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetVariable(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver of a colon call; a wrong-typed object fails this cast, and a
            // null one fails at the interface call, both ending in the catch and a Lua error.
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    // lua_tostring turns a Lua number into its string form and yields null for any
                    // other non-string value, so a table, boolean or nil key reaches GetVariable
                    // as null.
                    string key = LuaAPI.lua_tostring(L, 2);
                    
                        GameMain.ECS.IVariable gen_ret = gen_to_be_invoked.GetVariable( key );
                        // PushAny pushes the returned IVariable by its runtime type, and a null
                        // result reaches Lua as nil.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    // Exactly one value was pushed, so Lua receives exactly one return value.
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ModifyVariable(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    // Slot 3 is read with target type object, so no type check happens here; which
                    // C# type arrives depends on the translator's default conversion of that Lua
                    // value.
                    object value = translator.GetObject(L, 3, typeof(object));
                    
                        // The IVariable returned by ModifyVariable goes straight back to Lua; this
                        // wrapper adds no check of its own on whether the key exists.
                        GameMain.ECS.IVariable gen_ret = gen_to_be_invoked.ModifyVariable( key, value );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        /// <summary>
        /// Same argument layout as ModifyVariable, with key in slot 2 and the initial value in slot
        /// 3; only the interface call differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeclareVariable(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    object value = translator.GetObject(L, 3, typeof(object));
                    
                        GameMain.ECS.IVariable gen_ret = gen_to_be_invoked.DeclareVariable( key, value );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveVariable(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    
                        // Only a key is read; whatever IVariable the interface returns for the
                        // removal is pushed as the single result.
                        GameMain.ECS.IVariable gen_ret = gen_to_be_invoked.RemoveVariable( key );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetVariableValue(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    
                        // Unlike GetVariable, this returns the stored value itself rather than its
                        // IVariable, and PushAny picks the Lua representation from the value's
                        // runtime type.
                        object gen_ret = gen_to_be_invoked.GetVariableValue( key );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Bind(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    // GetDelegate converts the Lua value in slot 3 into a VariableOnValueChanged
                    // delegate that calls back into Lua whenever C# invokes it.
                    GameMain.ECS.VariableOnValueChanged onChanged = translator.GetDelegate<GameMain.ECS.VariableOnValueChanged>(L, 3);
                    
                    gen_to_be_invoked.Bind( key, onChanged );
                    
                    
                    
                    // Bind has no result, so nothing is pushed and Lua receives zero values.
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Unbind(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    // Slot 3 goes through the same conversion as in Bind, and the resulting
                    // delegate is what the interface receives for removal.
                    GameMain.ECS.VariableOnValueChanged onChanged = translator.GetDelegate<GameMain.ECS.VariableOnValueChanged>(L, 3);
                    
                    gen_to_be_invoked.Unbind( key, onChanged );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeclareMethod(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    // The Lua function in slot 3 becomes a MethodHandler delegate; the IMethod the
                    // interface returns is pushed back as the single result.
                    GameMain.ECS.MethodHandler method = translator.GetDelegate<GameMain.ECS.MethodHandler>(L, 3);
                    
                        GameMain.ECS.IMethod gen_ret = gen_to_be_invoked.DeclareMethod( key, method );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UndeclareMethod(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    GameMain.ECS.MethodHandler method = translator.GetDelegate<GameMain.ECS.MethodHandler>(L, 3);
                    
                    // The handler is read from slot 3 together with the key, and nothing is
                    // returned to Lua.
                    gen_to_be_invoked.UndeclareMethod( key, method );
                    
                    
                    
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttatchMethod(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    GameMain.ECS.MethodHandler method = translator.GetDelegate<GameMain.ECS.MethodHandler>(L, 3);
                    
                        // Same argument layout as DeclareMethod: key in slot 2, handler function
                        // in slot 3, and the returned IMethod pushed as one result.
                        GameMain.ECS.IMethod gen_ret = gen_to_be_invoked.AttatchMethod( key, method );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMethod(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    
                        // Looks up by key only; the IMethod is pushed by its runtime type, and a
                        // null result reaches Lua as nil.
                        GameMain.ECS.IMethod gen_ret = gen_to_be_invoked.GetMethod( key );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Invoke(RealStatePtr L)
        {
		    try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
            
            
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    // GetParams gathers every argument from slot 3 to the top of the stack into
                    // one array, so feature:Invoke("k", 1, "a") gives a param of length 2 and a
                    // call with only a key gives an empty array.
                    object[] param = translator.GetParams<object>(L, 3);
                    
                    gen_to_be_invoked.Invoke( key, param );
                    
                    
                    
                    // Nothing from the call is pushed, so Lua gets no return values from Invoke.
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
        }
        
        
        /// <summary>
        /// Getters read the receiver from slot 1 and push the property value; the return of 1 sits
        /// after the try block, so it runs only when no exception was turned into an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VariableContainer(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
                translator.PushAny(L, gen_to_be_invoked.VariableContainer);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MethodContainer(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
                translator.PushAny(L, gen_to_be_invoked.MethodContainer);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// For an assignment feature.VariableContainer = c, the receiver is in slot 1 and the
        /// assigned value in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VariableContainer(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
                GameMain.ECS.IVariableContainer gen_value;
				// translator.Get converts slot 2 to IVariableContainer through the out parameter,
				// and the result is assigned without further checks.
				translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.VariableContainer = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment yields nothing to Lua, hence zero results.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MethodContainer(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameMain.ECS.IFeature gen_to_be_invoked = (GameMain.ECS.IFeature)translator.FastGetCSObj(L, 1);
                GameMain.ECS.IMethodContainer gen_value;
				// Same pattern as the VariableContainer setter, converting slot 2 to
				// IMethodContainer before assigning it.
				translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MethodContainer = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
