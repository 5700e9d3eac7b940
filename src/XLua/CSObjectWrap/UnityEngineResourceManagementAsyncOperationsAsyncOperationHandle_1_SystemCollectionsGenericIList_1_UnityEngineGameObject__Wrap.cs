/*
 * Exposes one Addressables handle type, AsyncOperationHandle<IList<GameObject>>, to Lua through
 * xLua. __Register builds the Lua metatable entries, binding each Lua-visible name to a static
 * callback below. Every callback follows the same path: find the ObjectTranslator for the Lua
 * state, read the handle from stack slot 1, call the C# member, push any result and return the
 * count of Lua results. Any C# exception becomes a Lua error carrying the exception text. The
 * event callbacks take an extra "+" or "-" string to choose between subscribing and unsubscribing
 * a Lua function.
 */
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineResourceManagementAsyncOperationsAsyncOperationHandle_1_SystemCollectionsGenericIList_1_UnityEngineGameObject__Wrap
    {
        /// <summary>
        /// Called by xLua when Lua first uses this type. It fills the instance table first
        /// (methods, getters), then the class table that holds the constructor.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			// Each Lua state has its own translator, looked up from the raw state pointer; the
			// same lookup opens every callback below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>);
			// The 9 and 7 must match the nine RegisterFunc calls under METHOD_IDX and the seven
			// under GETTER_IDX that follow. The zeros mean no metamethods and no setters, so
			// properties are read-only from Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 7, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDownloadStatus", _m_GetDownloadStatus);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDependencies", _m_GetDependencies);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Equals", _m_Equals);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHashCode", _m_GetHashCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WaitForCompletion", _m_WaitForCompletion);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsValid", _m_IsValid);
			// Events are registered as methods, so Lua subscribes with a call such as
			// handle:Completed("+", fn) rather than by assignment.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Completed", _e_Completed);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CompletedTypeless", _e_CompletedTypeless);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destroyed", _e_Destroyed);
			
			
			// Getter names map Lua field reads, such as handle.IsDone, to the _g_get_ callbacks.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DebugName", _g_get_DebugName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsDone", _g_get_IsDone);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OperationException", _g_get_OperationException);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PercentComplete", _g_get_PercentComplete);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Result", _g_get_Result);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Status", _g_get_Status);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Task", _g_get_Task);
            
			
            // The nulls leave the index and newindex fallbacks unset, so Lua can read only the
            // names registered above on an instance.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // The constructor becomes the class table's call handler; the 1 and two zeros are the
            // counts of class fields, static getters and static setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // The default struct wraps no operation; pushing it gives Lua its own boxed
                    // copy.
                    translator.Push(L, new UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>());
                    return 1;
                }
            }
            catch(Exception e)
            {
                // luaL_error raises a Lua error and does not return normally; the return only
                // satisfies the C# compiler.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> constructor!");
            
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_GetDownloadStatus(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                        UnityEngine.ResourceManagement.AsyncOperations.DownloadStatus gen_ret = gen_to_be_invoked.GetDownloadStatus(  );
                        translator.Push(L, gen_ret);
                    translator.Update(L, 1, gen_to_be_invoked);
                    return 1;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_GetDependencies(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                    System.Collections.Generic.List<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle> gen_param_deps = (System.Collections.Generic.List<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>));
                    
                    gen_to_be_invoked.GetDependencies( gen_param_deps );
        
                    translator.Update(L, 1, gen_to_be_invoked);
        
                    
                    return 0;
                } catch (Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
        }
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_Equals(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> other;translator.Get(L, 2, out other);
                    
                        bool gen_ret = gen_to_be_invoked.Equals( other );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Update(L, 1, gen_to_be_invoked);
                        
                    
                    
                    return 1;
                } catch (Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
        }
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_GetHashCode(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                        int gen_ret = gen_to_be_invoked.GetHashCode(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    translator.Update(L, 1, gen_to_be_invoked);
                    return 1;
                } catch (Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
        }
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_WaitForCompletion(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                        System.Collections.Generic.IList<UnityEngine.GameObject> gen_ret = gen_to_be_invoked.WaitForCompletion(  );
                        translator.PushAny(L, gen_ret);
                    translator.Update(L, 1, gen_to_be_invoked);
                    return 1;
                } catch (Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
        }
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_IsValid(IntPtr L)
        {
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                        bool gen_ret = gen_to_be_invoked.IsValid(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Update(L, 1, gen_to_be_invoked);
                    return 1;
                } catch (Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
        }
		
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DebugName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                // The string is pushed as a Lua string, not as a wrapped C# object.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.DebugName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsDone(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsDone);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OperationException(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                translator.Push(L, gen_to_be_invoked.OperationException);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PercentComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.PercentComplete);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Result(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                translator.PushAny(L, gen_to_be_invoked.Result);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Status(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                translator.PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(L, gen_to_be_invoked.Status);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Task(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
                translator.Push(L, gen_to_be_invoked.Task);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_Completed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_gen_param_count = LuaAPI.lua_gettop(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
				// GetDelegate turns the Lua function at slot 3 into a C# Action. For "-" to remove
				// an earlier "+", the conversion has to yield a delegate equal to the one added.
				System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>> gen_delegate = translator.GetDelegate<System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>>>(L, 3);
				if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>>!");
                }
                // Exactly three stack values are required; extra arguments skip both branches and
                // end at the invalid-arguments error.
                if (gen_gen_param_count == 3) 
                {
                    // Slot 2 is compared as a string; any value other than "+" or "-" falls
                    // through to the error after the try block.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
						gen_to_be_invoked.Completed += gen_delegate;
						
						return 0;
                    }
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
						gen_to_be_invoked.Completed -= gen_delegate;
						
						return 0;
                    }
                    
                }
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // luaL_error raises the Lua error and does not return, so the return 0 that follows is
            // not reached in practice.
            LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>.Completed!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_CompletedTypeless(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_gen_param_count = LuaAPI.lua_gettop(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
				// The delegate type differs from Completed's, so the same Lua function converts to
				// a different C# Action type here.
				System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle> gen_delegate = translator.GetDelegate<System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>>(L, 3);
				if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>!");
                }
                if (gen_gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
						gen_to_be_invoked.CompletedTypeless += gen_delegate;
						
						return 0;
                    }
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
						gen_to_be_invoked.CompletedTypeless -= gen_delegate;
						
						return 0;
                    }
                    
                }
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 3 or slot 2 is neither "+" nor "-".
            LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>.CompletedTypeless!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_Destroyed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_gen_param_count = LuaAPI.lua_gettop(L);
                UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>> gen_to_be_invoked;
                translator.Get(L, 1, out gen_to_be_invoked);
				System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle> gen_delegate = translator.GetDelegate<System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>>(L, 3);
				if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle>!");
                }
                // Checked after the delegate, so a call with a valid function but the wrong
                // argument count reaches the invalid-arguments error below.
                if (gen_gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
						gen_to_be_invoked.Destroyed += gen_delegate;
						
						return 0;
                    }
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
						gen_to_be_invoked.Destroyed -= gen_delegate;
						
						return 0;
                    }
                    
                }
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Names the event in the message so a Lua stack trace shows which subscription call
            // was malformed.
            LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>.Destroyed!");
            return 0;
        }
        
        
		
		
		
		
    }
}
