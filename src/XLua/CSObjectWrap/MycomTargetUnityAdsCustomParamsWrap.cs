/*
 * Lets Lua code create and use CustomParams objects through XLua. __Register sets up the Lua-side
 * type tables for one state L: a constructor, two methods, and sixteen properties that each have
 * both a getter and a setter. Each member callback follows the same path. It finds the
 * ObjectTranslator for L, reads the CustomParams instance from stack index 1, converts any further
 * Lua arguments, calls the C# member and pushes any result back. The int a callback returns is the
 * number of values it left on the Lua stack: 1 for the constructor, GetCustomParam and getters,
 * and 0 for SetCustomParam and setters. Every callback catches C# exceptions and raises them as
 * Lua errors whose message starts with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no fields, so nothing is carried between calls; each call
    /// finds its translator again from the state pointer it receives.
    /// </summary>
    public class MycomTargetUnityAdsCustomParamsWrap 	
	{
		/// <summary>
		/// Must run for a Lua state before Lua code there can call the class or touch instances.
		/// The object phase, from BeginObjectRegister to EndObjectRegister, fills the per-instance
		/// method, getter and setter tables. The class phase then makes __CreateInstance the code
		/// that runs when Lua calls the class.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator found here is passed to both register phases, and later callbacks
			// look it up again from the same L.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Mycom.Target.Unity.Ads.CustomParams);
			// The 0, 2, 16 and 16 passed here match the counts registered below: no metamethods,
			// two methods, sixteen getters and sixteen setters. Adding or removing a member
			// changes the matching count.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 16, 16);
			
			// Lua calls both methods with colon syntax, for example p:SetCustomParam("k", "v").
			// That syntax puts p at stack index 1, where the callbacks read it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCustomParam", _m_SetCustomParam);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCustomParam", _m_GetCustomParam);
			// Every getter name in this block has a setter of the same name below. Lua table keys
			// are case-sensitive, so Lua code must use these strings exactly as written.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Age", _g_get_Age);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Email", _g_get_Email);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Emails", _g_get_Emails);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Gender", _g_get_Gender);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IcqId", _g_get_IcqId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IcqIds", _g_get_IcqIds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Lang", _g_get_Lang);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MrgsAppId", _g_get_MrgsAppId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MrgsId", _g_get_MrgsId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MrgsUserId", _g_get_MrgsUserId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OkId", _g_get_OkId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OkIds", _g_get_OkIds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VkId", _g_get_VkId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VkIds", _g_get_VkIds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CustomUserId", _g_get_CustomUserId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CustomUserIds", _g_get_CustomUserIds);
			
			// Lua runs a setter on assignment, as in p.Age = 30, with the instance at index 1 and
			// the assigned value at index 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Age", _s_set_Age);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Email", _s_set_Email);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Emails", _s_set_Emails);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Gender", _s_set_Gender);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IcqId", _s_set_IcqId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IcqIds", _s_set_IcqIds);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Lang", _s_set_Lang);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MrgsAppId", _s_set_MrgsAppId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MrgsId", _s_set_MrgsId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MrgsUserId", _s_set_MrgsUserId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "OkId", _s_set_OkId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "OkIds", _s_set_OkIds);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "VkId", _s_set_VkId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "VkIds", _s_set_VkIds);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CustomUserId", _s_set_CustomUserId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CustomUserIds", _s_set_CustomUserIds);
            
			// Closes the instance tables. The null arguments supply no extra lookup callbacks
			// beyond the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Makes a call to the class from Lua, such as
		    // CS.Mycom.Target.Unity.Ads.CustomParams(), run __CreateInstance. Nothing static is
		    // registered between this call and EndClassRegister.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

		/// <summary>
		/// Lua-facing constructor, and only its zero-argument form is accepted. The
		/// MonoPInvokeCallback attribute lets native Lua code call this static method in
		/// ahead-of-time compiled Unity builds, and every callback below carries it too.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // When Lua calls the class, the class table itself arrives as the first stack
			    // value, so a top of 1 means no arguments. CustomParams() gives top 1 and builds
			    // an object. CustomParams(5) gives top 2, skips this block and reaches the error
			    // at the end.
			    if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Mycom.Target.Unity.Ads.CustomParams __cl_gen_ret = new Mycom.Target.Unity.Ads.CustomParams();
                    // Pushes the new instance as a Lua value, and the return of 1 tells Lua that
                    // one result is on the stack.
                    translator.Push(L, __cl_gen_ret);
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                // luaL_error raises a Lua error and does not return normally, so the return only
                // satisfies the C# signature. Concatenation uses the exception's ToString, so its
                // type, message and stack trace all go into the Lua error text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached for any argument count other than zero, since no constructor form here takes
            // arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to Mycom.Target.Unity.Ads.CustomParams constructor!");
            
        }
        
		
        
		
        
        
        
        
        
        
        
        /// <summary>
        /// Lua form: p:SetCustomParam(key, value), with no result. The key and value are read as
        /// strings from stack indexes 2 and 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetCustomParam(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
			    
                // FastGetCSObj returns the C# object behind the Lua value at index 1. A dot call
                // such as p.SetCustomParam(k, v) shifts every argument down one slot, so the cast
                // or the call fails, and the catch turns that into a Lua error.
                Mycom.Target.Unity.Ads.CustomParams __cl_gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                
                
                {
                    // lua_tostring follows Lua's conversion rules, so a number argument such as 42
                    // arrives as the string "42". The number of arguments is not checked before
                    // these reads.
                    string _key = LuaAPI.lua_tostring(L, 2);
                    string _value = LuaAPI.lua_tostring(L, 3);
                    
                    __cl_gen_to_be_invoked.SetCustomParam( _key, _value );
                    
                    
                    
                }
                // No values are pushed, so the Lua call evaluates to nothing.
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Lua form: local v = p:GetCustomParam(key), which returns one string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCustomParam(RealStatePtr L)
        {
            
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
			    
                Mycom.Target.Unity.Ads.CustomParams __cl_gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                
                
                {
                    // The key is converted the same way as in SetCustomParam, so a number key 7 is
                    // looked up as "7".
                    string _key = LuaAPI.lua_tostring(L, 2);
                    
                    string __cl_gen_ret = __cl_gen_to_be_invoked.GetCustomParam( _key );
                    // The C# string result is pushed as a Lua string, and the 1 returned below
                    // counts it.
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Every getter has the same shape: instance from index 1, property value pushed, 1
        /// returned. Age is pushed with PushAny, which picks the Lua form from the value's runtime
        /// type. The Age setter below shows the property holds a nullable uint.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Age(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                translator.PushAny(L, gen_to_be_invoked.Age);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getters like this one need the translator only to find the instance, so they
        /// fetch it inline and pass the value straight to lua_pushstring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Email(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Email);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Emails(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Array properties go through the translator's Push. How the string array appears
                // in Lua is decided there, not in this method.
                translator.Push(L, gen_to_be_invoked.Emails);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Gender(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Gender is pushed with the translator's method for this enum type instead of
                // PushAny.
                translator.PushMycomTargetUnityAdsGenderEnum(L, gen_to_be_invoked.Gender);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IcqId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // IcqId is pushed with PushAny, like Age, and its setter also reads a nullable
                // uint.
                translator.PushAny(L, gen_to_be_invoked.IcqId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IcqIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // IcqIds is the only uint array, and the other array properties hold strings.
                translator.Push(L, gen_to_be_invoked.IcqIds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Lang(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Lang follows the same plain string path as Email.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Lang);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MrgsAppId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // MrgsAppId is pushed directly as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.MrgsAppId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MrgsId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // MrgsId is pushed directly as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.MrgsId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MrgsUserId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // MrgsUserId is pushed directly as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.MrgsUserId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OkId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // OkId is pushed directly as a Lua string, while its plural OkIds goes through the
                // translator.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.OkId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OkIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // OkIds is a string array pushed through the translator, like Emails.
                translator.Push(L, gen_to_be_invoked.OkIds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VkId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // VkId is pushed directly as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.VkId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VkIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // VkIds is a string array pushed through the translator.
                translator.Push(L, gen_to_be_invoked.VkIds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CustomUserId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // CustomUserId is pushed directly as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.CustomUserId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CustomUserIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // CustomUserIds is the last array getter and follows the Emails path.
                translator.Push(L, gen_to_be_invoked.CustomUserIds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Every setter has the same shape: instance from index 1, new value from index 2, nothing
        /// pushed, 0 returned. For Age, translator.Get converts index 2 into a nullable uint, so
        /// how a Lua value becomes that type is left to the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Age(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                uint? gen_value;translator.Get(L, 2, out gen_value);
				// The property is assigned only after conversion succeeds. If conversion throws,
				// Age keeps its old value and Lua gets an error.
				gen_to_be_invoked.Age = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Email(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // lua_tostring reads the new value, so assigning the number 5 stores the string
                // "5".
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.Email = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Emails(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // GetObject is asked for a string[] and its result is cast. A non-null result of
                // another type makes the cast throw, which becomes a Lua error, while a null
                // result is stored as null.
                string[] gen_value = (string[])translator.GetObject(L, 2, typeof(string[]));
				gen_to_be_invoked.Emails = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Gender(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // The translator's Get overload for this enum type converts the value at index 2.
                Mycom.Target.Unity.Ads.GenderEnum gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.Gender = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IcqId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Same conversion as Age: index 2 is read into a nullable uint before assignment.
                uint? gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.IcqId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IcqIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // The value is requested as uint[], so the Lua value must be one the translator
                // can turn into that array type. Otherwise the cast or the conversion throws.
                uint[] gen_value = (uint[])translator.GetObject(L, 2, typeof(uint[]));
				gen_to_be_invoked.IcqIds = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Lang(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Read with lua_tostring like Email, so numbers are stored as their string form.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.Lang = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MrgsAppId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Uses the same string conversion as the other single-value string setters.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.MrgsAppId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MrgsId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Uses the same string conversion as the other single-value string setters.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.MrgsId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MrgsUserId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Uses the same string conversion as the other single-value string setters.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.MrgsUserId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OkId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // OkId is read as a string, while OkIds below takes a string array.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.OkId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OkIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Converted as a string[], exactly as in the Emails setter.
                string[] gen_value = (string[])translator.GetObject(L, 2, typeof(string[]));
				gen_to_be_invoked.OkIds = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VkId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // VkId is read as a string with lua_tostring.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.VkId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VkIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Converted as a string[], exactly as in the Emails setter.
                string[] gen_value = (string[])translator.GetObject(L, 2, typeof(string[]));
				gen_to_be_invoked.VkIds = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CustomUserId(RealStatePtr L)
        {
		    try {
                
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // CustomUserId is read as a string with lua_tostring.
                string gen_value = LuaAPI.lua_tostring(L, 2);
				gen_to_be_invoked.CustomUserId = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CustomUserIds(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Mycom.Target.Unity.Ads.CustomParams gen_to_be_invoked = (Mycom.Target.Unity.Ads.CustomParams)translator.FastGetCSObj(L, 1);
                // Converted as a string[], like the other array setters. A failed conversion
                // leaves CustomUserIds unchanged and raises a Lua error.
                string[] gen_value = (string[])translator.GetObject(L, 2, typeof(string[]));
				gen_to_be_invoked.CustomUserIds = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
