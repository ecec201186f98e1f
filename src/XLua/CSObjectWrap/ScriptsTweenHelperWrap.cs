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
using System;


namespace XLua.CSObjectWrap
{
    public class ScriptsTweenHelperWrap
    {
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Scripts.TweenHelper);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 16, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TweenFloat", _m_TweenFloat_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TweenFloat2", _m_TweenFloat2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TweenVector2", _m_TweenVector2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TweenVector3", _m_TweenVector3_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "To", _m_To_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnComplete", _m_OnComplete_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetEase", _m_SetEase_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetDelay", _m_SetDelay_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLoops", _m_SetLoops_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTarget", _m_SetTarget_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnCompleteForSequence", _m_OnCompleteForSequence_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetEaseForSequence", _m_SetEaseForSequence_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetDelayForSequence", _m_SetDelayForSequence_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLoopsForSequence", _m_SetLoopsForSequence_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTargetForSequence", _m_SetTargetForSequence_xlua_st_);
			
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "Scripts.TweenHelper does not have a constructor!");
        }
        
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TweenFloat_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                System.Single _from = (float)LuaAPI.lua_tonumber(L, 1);
                System.Single _to = (float)LuaAPI.lua_tonumber(L, 2);
                System.Single _duration = (float)LuaAPI.lua_tonumber(L, 3);
                XLua.LuaFunction _cb = (XLua.LuaFunction)translator.GetObject(L, 4, typeof(XLua.LuaFunction));
                System.Object _target = translator.GetObject(L, 5, typeof(System.Object));
                
                    
                    DG.Tweening.Tweener __cl_gen_ret = Scripts.TweenHelper.TweenFloat( _from, _to, _duration, _cb, _target );
                    translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TweenFloat2_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                System.Single _from = (float)LuaAPI.lua_tonumber(L, 1);
                System.Single _to = (float)LuaAPI.lua_tonumber(L, 2);
                System.Single _duration = (float)LuaAPI.lua_tonumber(L, 3);
                XLua.LuaFunction _cb = (XLua.LuaFunction)translator.GetObject(L, 4, typeof(XLua.LuaFunction));
                XLua.LuaFunction _endcb = (XLua.LuaFunction)translator.GetObject(L, 5, typeof(XLua.LuaFunction));
                System.Object _target = translator.GetObject(L, 6, typeof(System.Object));
                
                    
                    DG.Tweening.Tweener __cl_gen_ret = Scripts.TweenHelper.TweenFloat2( _from, _to, _duration, _cb, _endcb, _target );
                    translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TweenVector2_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Vector2 _from;translator.Get(L, 1, out _from);
                UnityEngine.Vector2 _to;translator.Get(L, 2, out _to);
                System.Single _duration = (float)LuaAPI.lua_tonumber(L, 3);
                XLua.LuaFunction _cb = (XLua.LuaFunction)translator.GetObject(L, 4, typeof(XLua.LuaFunction));
                System.Object _target = translator.GetObject(L, 5, typeof(System.Object));
                
                    
                    DG.Tweening.Tweener __cl_gen_ret = Scripts.TweenHelper.TweenVector2( _from, _to, _duration, _cb, _target );
                    translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TweenVector3_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Vector3 _from;translator.Get(L, 1, out _from);
                UnityEngine.Vector3 _to;translator.Get(L, 2, out _to);
                System.Single _duration = (float)LuaAPI.lua_tonumber(L, 3);
                XLua.LuaFunction _cb = (XLua.LuaFunction)translator.GetObject(L, 4, typeof(XLua.LuaFunction));
                System.Object _target = translator.GetObject(L, 5, typeof(System.Object));
                
                    
                    DG.Tweening.Tweener __cl_gen_ret = Scripts.TweenHelper.TweenVector3( _from, _to, _duration, _cb, _target );
                    translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_To_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                System.Int32 _action = LuaAPI.xlua_tointeger(L, 1);
                System.Single _y = (float)LuaAPI.lua_tonumber(L, 2);
                XLua.LuaFunction _cb = (XLua.LuaFunction)translator.GetObject(L, 3, typeof(XLua.LuaFunction));
                XLua.LuaFunction _endcb = (XLua.LuaFunction)translator.GetObject(L, 4, typeof(XLua.LuaFunction));
                
                    Scripts.TweenHelper.To( _action, _y, _cb, _endcb );
                    
                    
                    
                    return 0;
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnComplete_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            
            
            {
                if (LuaAPI.lua_gettop(L) == 2 && translator.Assignable<DG.Tweening.Tweener>(L, 1) && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION))
                {
                    DG.Tweening.Tweener __cl_gen_arg1 = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    XLua.LuaFunction action = (XLua.LuaFunction)translator.GetObject(L, 2, typeof(XLua.LuaFunction));
                    
                    Scripts.TweenHelper.OnComplete(__cl_gen_arg1, action);
                    
                    
                    
                    return 0;
                }
                if (LuaAPI.lua_gettop(L) == 3 && translator.Assignable<DG.Tweening.Tweener>(L, 1) && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION) && translator.Assignable<System.Object>(L, 3))
                {
                    DG.Tweening.Tweener __cl_gen_arg1 = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    XLua.LuaFunction action = (XLua.LuaFunction)translator.GetObject(L, 2, typeof(XLua.LuaFunction));
                    System.Object target = translator.GetObject(L, 3, typeof(System.Object));
                    
                    Scripts.TweenHelper.OnComplete(__cl_gen_arg1, action, target);
                    
                    
                    
                    return 0;
                }
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Scripts.TweenHelper.OnComplete!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetEase_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Tweener _t = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    DG.Tweening.Ease _ease;translator.Get(L, 2, out _ease);
                    
                    Scripts.TweenHelper.SetEase( _t, _ease );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetDelay_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Tweener _t = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    System.Single delay = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    Scripts.TweenHelper.SetDelay( _t, delay );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetLoops_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            
            
            {
                if (LuaAPI.lua_gettop(L) == 2 && translator.Assignable<DG.Tweening.Tweener>(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    DG.Tweening.Tweener _t = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    System.Int32 _loops = LuaAPI.xlua_tointeger(L, 2);
                    
                    Scripts.TweenHelper.SetLoops( _t, _loops );
                    
                    
                    
                    return 0;
                }
                if (LuaAPI.lua_gettop(L) == 3 && translator.Assignable<DG.Tweening.Tweener>(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    DG.Tweening.Tweener _t = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    System.Int32 _loops = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _incremental = LuaAPI.lua_toboolean(L, 3);
                    
                    Scripts.TweenHelper.SetLoops( _t, _loops, _incremental );
                    
                    
                    
                    return 0;
                }
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Scripts.TweenHelper.SetLoops!");
            
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetTarget_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Tweener _t = (DG.Tweening.Tweener)translator.GetObject(L, 1, typeof(DG.Tweening.Tweener));
                    System.Object target = translator.GetObject(L, 2, typeof(System.Object));
                    
                    Scripts.TweenHelper.SetTarget( _t, target );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnCompleteForSequence_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Sequence __cl_gen_arg0 = (DG.Tweening.Sequence)translator.GetObject(L, 1, typeof(DG.Tweening.Sequence));
                    XLua.LuaFunction action = (XLua.LuaFunction)translator.GetObject(L, 2, typeof(XLua.LuaFunction));
                    System.Object target = translator.GetObject(L, 3, typeof(System.Object));
                    
                    Scripts.TweenHelper.OnCompleteForSequence( __cl_gen_arg0, action, target );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetEaseForSequence_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Sequence _t = (DG.Tweening.Sequence)translator.GetObject(L, 1, typeof(DG.Tweening.Sequence));
                    DG.Tweening.Ease _ease;translator.Get(L, 2, out _ease);
                    
                    Scripts.TweenHelper.SetEaseForSequence( _t, _ease );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetDelayForSequence_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Sequence _t = (DG.Tweening.Sequence)translator.GetObject(L, 1, typeof(DG.Tweening.Sequence));
                    System.Single delay = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    Scripts.TweenHelper.SetDelayForSequence( _t, delay );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetLoopsForSequence_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Sequence _t = (DG.Tweening.Sequence)translator.GetObject(L, 1, typeof(DG.Tweening.Sequence));
                    System.Int32 _loops = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _incremental = LuaAPI.lua_toboolean(L, 3);
                    
                    Scripts.TweenHelper.SetLoopsForSequence( _t, _loops, _incremental );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetTargetForSequence_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
            {
                    DG.Tweening.Sequence _t = (DG.Tweening.Sequence)translator.GetObject(L, 1, typeof(DG.Tweening.Sequence));
                    System.Object target = translator.GetObject(L, 2, typeof(System.Object));
                    
                    Scripts.TweenHelper.SetTargetForSequence( _t, target );
                    
                    
                    
                    return 0;
                
            }
            } catch (Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
		
		
		
		
    }
}
