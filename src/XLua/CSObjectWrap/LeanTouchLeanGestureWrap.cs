#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class LeanTouchLeanGestureWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Lean.Touch.LeanGesture);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
			    null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 33, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetScreenCenter", _m_GetScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetScreenCenter", _m_TryGetScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScreenCenter", _m_GetLastScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetLastScreenCenter", _m_TryGetLastScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStartScreenCenter", _m_GetStartScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetStartScreenCenter", _m_TryGetStartScreenCenter_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetScreenDelta", _m_GetScreenDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetScreenDelta", _m_TryGetScreenDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetScaledDelta", _m_GetScaledDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetScaledDelta", _m_TryGetScaledDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWorldDelta", _m_GetWorldDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetWorldDelta", _m_TryGetWorldDelta_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetScreenDistance", _m_GetScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetScreenDistance", _m_TryGetScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetScaledDistance", _m_GetScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetScaledDistance", _m_TryGetScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScreenDistance", _m_GetLastScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetLastScreenDistance", _m_TryGetLastScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScaledDistance", _m_GetLastScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetLastScaledDistance", _m_TryGetLastScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStartScreenDistance", _m_GetStartScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetStartScreenDistance", _m_TryGetStartScreenDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStartScaledDistance", _m_GetStartScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetStartScaledDistance", _m_TryGetStartScaledDistance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPinchScale", _m_GetPinchScale_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetPinchScale", _m_TryGetPinchScale_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPinchRatio", _m_GetPinchRatio_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetPinchRatio", _m_TryGetPinchRatio_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTwistDegrees", _m_GetTwistDegrees_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetTwistDegrees", _m_TryGetTwistDegrees_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTwistRadians", _m_GetTwistRadians_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryGetTwistRadians", _m_TryGetTwistRadians_xlua_st_);
            
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                return LuaAPI.luaL_error(L, "Lean.Touch.LeanGesture does not have a constructor!");
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScreenCenter(  );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScreenCenter( _fingers );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetScreenCenter!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetScreenCenter( _fingers, ref _screenCenter );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector2(L, _screenCenter);
                    translator.UpdateUnityEngineVector2(L, 2, _screenCenter);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetLastScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetLastScreenCenter(  );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetLastScreenCenter( _fingers );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetLastScreenCenter!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetLastScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 2, out _lastScreenCenter);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetLastScreenCenter( _fingers, ref _lastScreenCenter );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector2(L, _lastScreenCenter);
                    translator.UpdateUnityEngineVector2(L, 2, _lastScreenCenter);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetStartScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetStartScreenCenter(  );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetStartScreenCenter( _fingers );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetStartScreenCenter!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetStartScreenCenter_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _startScreenCenter;translator.Get(L, 2, out _startScreenCenter);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetStartScreenCenter( _fingers, ref _startScreenCenter );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector2(L, _startScreenCenter);
                    translator.UpdateUnityEngineVector2(L, 2, _startScreenCenter);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetScreenDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScreenDelta(  );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScreenDelta( _fingers );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetScreenDelta!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetScreenDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenDelta;translator.Get(L, 2, out _screenDelta);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetScreenDelta( _fingers, ref _screenDelta );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector2(L, _screenDelta);
                    translator.UpdateUnityEngineVector2(L, 2, _screenDelta);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetScaledDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScaledDelta(  );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        UnityEngine.Vector2 __gen_ret = Lean.Touch.LeanGesture.GetScaledDelta( _fingers );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetScaledDelta!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetScaledDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _scaledDelta;translator.Get(L, 2, out _scaledDelta);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetScaledDelta( _fingers, ref _scaledDelta );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector2(L, _scaledDelta);
                    translator.UpdateUnityEngineVector2(L, 2, _scaledDelta);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetWorldDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<UnityEngine.Camera>(L, 2)) 
                {
                    float distance = (float)LuaAPI.lua_tonumber(L, 1);
                    UnityEngine.Camera camera = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector3 __gen_ret = Lean.Touch.LeanGesture.GetWorldDelta( distance, camera );
                        translator.PushUnityEngineVector3(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)) 
                {
                    float distance = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        UnityEngine.Vector3 __gen_ret = Lean.Touch.LeanGesture.GetWorldDelta( distance );
                        translator.PushUnityEngineVector3(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Camera>(L, 3)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float distance = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Camera camera = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector3 __gen_ret = Lean.Touch.LeanGesture.GetWorldDelta( fingers, distance, camera );
                        translator.PushUnityEngineVector3(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float distance = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        UnityEngine.Vector3 __gen_ret = Lean.Touch.LeanGesture.GetWorldDelta( fingers, distance );
                        translator.PushUnityEngineVector3(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetWorldDelta!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetWorldDelta_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Camera>(L, 4)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float distance = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Vector3 point;translator.Get(L, 3, out point);
                    UnityEngine.Camera camera = (UnityEngine.Camera)translator.GetObject(L, 4, typeof(UnityEngine.Camera));
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetWorldDelta( fingers, distance, ref point, camera );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector3(L, point);
                    translator.UpdateUnityEngineVector3(L, 3, point);
                    
                    
                    
                    return 2;
                }
                if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float distance = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Vector3 point;translator.Get(L, 3, out point);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetWorldDelta( fingers, distance, ref point );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        translator.PushUnityEngineVector3(L, point);
                    translator.UpdateUnityEngineVector3(L, 3, point);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.TryGetWorldDelta!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScreenDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScreenDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScreenDistance( _fingers, _screenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetScreenDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    float _screenDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetScreenDistance( _fingers, _screenCenter, ref _screenDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _screenDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScaledDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScaledDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetScaledDistance( _fingers, _screenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetScaledDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    float _scaledDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetScaledDistance( _fingers, _screenCenter, ref _scaledDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _scaledDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetLastScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScreenDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScreenDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 2, out _lastScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScreenDistance( _fingers, _lastScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetLastScreenDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetLastScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 2, out _lastScreenCenter);
                    float _lastScreenDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetLastScreenDistance( _fingers, _lastScreenCenter, ref _lastScreenDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _lastScreenDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetLastScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScaledDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScaledDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 2, out _lastScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetLastScaledDistance( _fingers, _lastScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetLastScaledDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetLastScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 2, out _lastScreenCenter);
                    float _lastScaledDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetLastScaledDistance( _fingers, _lastScreenCenter, ref _lastScaledDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _lastScaledDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetStartScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScreenDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScreenDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _startScreenCenter;translator.Get(L, 2, out _startScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScreenDistance( _fingers, _startScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetStartScreenDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetStartScreenDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _startScreenCenter;translator.Get(L, 2, out _startScreenCenter);
                    float _startScreenDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetStartScreenDistance( _fingers, _startScreenCenter, ref _startScreenDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _startScreenDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetStartScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScaledDistance(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScaledDistance( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _startScreenCenter;translator.Get(L, 2, out _startScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetStartScaledDistance( _fingers, _startScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetStartScaledDistance!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetStartScaledDistance_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _startScreenCenter;translator.Get(L, 2, out _startScreenCenter);
                    float _startScaledDistance = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetStartScaledDistance( _fingers, _startScreenCenter, ref _startScaledDistance );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _startScaledDistance);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetPinchScale_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)) 
                {
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchScale( multiplyThreshold );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchScale( 0.0f );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchScale( _fingers, multiplyThreshold );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchScale( _fingers, 0.0f );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetPinchScale!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetPinchScale_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 5&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _pinchScale = (float)LuaAPI.lua_tonumber(L, 4);
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 5);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetPinchScale( _fingers, _screenCenter, _lastScreenCenter, ref _pinchScale, multiplyThreshold );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _pinchScale);
                    
                    
                    
                    return 2;
                }
                if(__gen_param_count == 4&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _pinchScale = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetPinchScale( _fingers, _screenCenter, _lastScreenCenter, ref _pinchScale, 0.0f );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _pinchScale);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.TryGetPinchScale!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetPinchRatio_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)) 
                {
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchRatio( multiplyThreshold );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchRatio( 0.0f );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchRatio( _fingers, multiplyThreshold );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetPinchRatio( _fingers, 0.0f );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetPinchRatio!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetPinchRatio_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 5&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _pinchRatio = (float)LuaAPI.lua_tonumber(L, 4);
                    float multiplyThreshold = (float)LuaAPI.lua_tonumber(L, 5);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetPinchRatio( _fingers, _screenCenter, _lastScreenCenter, ref _pinchRatio, multiplyThreshold );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _pinchRatio);
                    
                    
                    
                    return 2;
                }
                if(__gen_param_count == 4&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _pinchRatio = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetPinchRatio( _fingers, _screenCenter, _lastScreenCenter, ref _pinchRatio, 0.0f );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _pinchRatio);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.TryGetPinchRatio!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetTwistDegrees_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistDegrees(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistDegrees( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistDegrees( _fingers, _screenCenter, _lastScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetTwistDegrees!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetTwistDegrees_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _degrees = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetTwistDegrees( _fingers, _screenCenter, _lastScreenCenter, ref _degrees );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _degrees);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetTwistRadians_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 0) 
                {
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistRadians(  );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistRadians( _fingers );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<Lean.Touch.LeanFinger>>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)) 
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    
                        float __gen_ret = Lean.Touch.LeanGesture.GetTwistRadians( _fingers, _screenCenter, _lastScreenCenter );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Lean.Touch.LeanGesture.GetTwistRadians!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TryGetTwistRadians_xlua_st_(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    System.Collections.Generic.List<Lean.Touch.LeanFinger> _fingers = (System.Collections.Generic.List<Lean.Touch.LeanFinger>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Lean.Touch.LeanFinger>));
                    UnityEngine.Vector2 _screenCenter;translator.Get(L, 2, out _screenCenter);
                    UnityEngine.Vector2 _lastScreenCenter;translator.Get(L, 3, out _lastScreenCenter);
                    float _radians = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    var __gen_ret = Lean.Touch.LeanGesture.TryGetTwistRadians( _fingers, _screenCenter, _lastScreenCenter, ref _radians );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                        LuaAPI.lua_pushnumber(L, _radians);
                    
                    
                    
                    return 2;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
		
		
		
		
    }
}
