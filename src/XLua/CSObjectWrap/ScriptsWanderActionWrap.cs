#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CsFunction;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    public class ScriptsWanderActionWrap
    {
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Scripts.WanderAction);
			Utils.BeginObjectRegister(type, L, translator, 0, 7, 1, 1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsHadDone", _m_IsHadDone);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckPrecondition", _m_CheckPrecondition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Perform", _m_Perform);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RequireInRange", _m_RequireInRange);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveAgent", _m_MoveAgent);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "NewDest", _g_get_NewDest);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "NewDest", _s_set_NewDest);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
				if(LuaAPI.lua_gettop(L) == 1)
				{
					Scripts.WanderAction __cl_gen_ret = new Scripts.WanderAction();
					translator.Push(L, __cl_gen_ret);
				    
					
					
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Scripts.WanderAction constructor!");
            
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Start(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                
                
                
				{
					
					__cl_gen_to_be_invoked.Start(  );
                    
                    
                    
                    return 0;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                
                
                
				{
					
					__cl_gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsHadDone(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                
                
                
				{
					
					bool __cl_gen_ret = __cl_gen_to_be_invoked.IsHadDone(  );
					LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckPrecondition(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                Scripts.BlackBoard blackboard = (Scripts.BlackBoard)translator.GetObject(L, 3, typeof(Scripts.BlackBoard));
                
                
				{
					
					bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckPrecondition( go, blackboard );
					LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Perform(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                Scripts.BlackBoard blackboard = (Scripts.BlackBoard)translator.GetObject(L, 3, typeof(Scripts.BlackBoard));
                
                
				{
					
					bool __cl_gen_ret = __cl_gen_to_be_invoked.Perform( go, blackboard );
					LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RequireInRange(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                
                
                
				{
					
					bool __cl_gen_ret = __cl_gen_to_be_invoked.RequireInRange(  );
					LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_MoveAgent(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction __cl_gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                Scripts.BlackBoard blackboard = (Scripts.BlackBoard)translator.GetObject(L, 3, typeof(Scripts.BlackBoard));
                
                
				{
					
					bool __cl_gen_ret = __cl_gen_to_be_invoked.MoveAgent( go, blackboard );
					LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
				}
				
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_NewDest(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Scripts.WanderAction gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.NewDest);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_NewDest(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Scripts.WanderAction gen_to_be_invoked = (Scripts.WanderAction)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.NewDest = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
