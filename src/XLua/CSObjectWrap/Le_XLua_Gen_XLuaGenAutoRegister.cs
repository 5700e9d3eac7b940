/*
 * Exposes five C# types to Lua and lets a Lua object act as the scroll view's data source. Each
 * wrapper's __Register opens object registration, registers callbacks under the member names Lua
 * sees, closes it and then registers the constructor. Each callback reads the target object from
 * stack index 1 and any arguments from higher indices, calls the C# member and returns how many
 * values it pushed. C# exceptions become Lua errors carrying the exception text. The bridge works
 * the other way, calling a named function on a referenced Lua object with that object as the first
 * argument.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap {
	/// <summary>
	/// Binds NetworkManager; the counts 5, 1, 1 given to BeginObjectRegister match the five
	/// methods, one getter and one setter registered below.
	/// </summary>
	public class DrareRiaNetworkManagerWrap {
		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.NetworkManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 5, 1, 1, -1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Connect", _m_Connect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reconnect", _m_Reconnect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Disconnect", _m_Disconnect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Send", _m_Send);
			// LuaDispatch is registered as both getter and setter under one name, so Lua can read
			// and assign it as a plain field.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "LuaDispatch", _g_get_LuaDispatch);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "LuaDispatch", _s_set_LuaDispatch);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			// __CreateInstance is what Lua calls to construct the type, registered after all
			// instance members are in place.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Construction happens only when the stack holds exactly one value; a call with
				// any extra argument skips this branch and ends in the invalid-arguments error
				// below.
				if (LuaAPI.lua_gettop(L) == 1) {
					DrareRia.NetworkManager instance = new DrareRia.NetworkManager();
					translator.Push(L, instance);
					return 1;
				}
			} catch (Exception e) {
				// The exception, including its text, is raised as a Lua error in the calling state
				// instead of escaping into native code.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to DrareRia.NetworkManager constructor!");
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Reset(RealStatePtr L) {
			try {
				// Index 1 is the object the method was called on, as in obj:Reset() from Lua;
				// nothing is pushed, so the callback returns 0.
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.Reset();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Connect(RealStatePtr L) {
			try {
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				string host = LuaAPI.lua_tostring(L, 2);
				// The port is read as an integer and cast to short, so values over 32767 wrap:
				// 40000 becomes 40000 - 65536 = -25536 before Connect sees it.
				short port = (short)LuaAPI.xlua_tointeger(L, 3);
				bool connected = self.Connect(host, port);
				// Connect's bool is the one value handed back to Lua.
				LuaAPI.lua_pushboolean(L, connected);
				return 1;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Reconnect(RealStatePtr L) {
			try {
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.Reconnect();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Disconnect(RealStatePtr L) {
			try {
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.Disconnect();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Send(RealStatePtr L) {
			try {
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				// Argument 2 is read as a byte array and passed to Send without further checks
				// here.
				byte[] data = LuaAPI.lua_tobytes(L, 2);
				self.Send(data);
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_LuaDispatch(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)translator.FastGetCSObj(L, 1);
				// The stored LuaFunction is pushed back as it is; the count 1 is returned only
				// when the try block completes.
				translator.Push(L, self.LuaDispatch);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _s_set_LuaDispatch(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				DrareRia.NetworkManager self = (DrareRia.NetworkManager)translator.FastGetCSObj(L, 1);
				// Argument 2 is converted to a LuaFunction and replaces whatever the object held
				// before.
				self.LuaDispatch = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}
	}

	public class DrareRiaNoDrawGraphicWrap {
		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.NoDrawGraphic);
			// Three argument-free methods and no properties, matching the counts 3, 0, 0.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLayoutDirty", _m_SetLayoutDirty);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMaterialDirty", _m_SetMaterialDirty);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVerticesDirty", _m_SetVerticesDirty);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if (LuaAPI.lua_gettop(L) == 1) {
					DrareRia.NoDrawGraphic instance = new DrareRia.NoDrawGraphic();
					translator.Push(L, instance);
					return 1;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to DrareRia.NoDrawGraphic constructor!");
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetLayoutDirty(RealStatePtr L) {
			try {
				DrareRia.NoDrawGraphic self = (DrareRia.NoDrawGraphic)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.SetLayoutDirty();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetMaterialDirty(RealStatePtr L) {
			try {
				DrareRia.NoDrawGraphic self = (DrareRia.NoDrawGraphic)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.SetMaterialDirty();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetVerticesDirty(RealStatePtr L) {
			try {
				DrareRia.NoDrawGraphic self = (DrareRia.NoDrawGraphic)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.SetVerticesDirty();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
	}

	public class DrareRiaNotificationCenterWrap {
		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.NotificationCenter);
			// Only a getter is registered (counts 0, 1, 0), so Lua can read NotificationManager
			// but this wrapper offers no way to assign it.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 0, -1);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "NotificationManager", _g_get_NotificationManager);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if (LuaAPI.lua_gettop(L) == 1) {
					DrareRia.NotificationCenter instance = new DrareRia.NotificationCenter();
					translator.Push(L, instance);
					return 1;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to DrareRia.NotificationCenter constructor!");
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_NotificationManager(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				DrareRia.NotificationCenter self = (DrareRia.NotificationCenter)translator.FastGetCSObj(L, 1);
				// The cast to object makes overload resolution pick the object overload of Push
				// for this value.
				translator.Push(L, (object)self.NotificationManager);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}
	}

	public class DrareRiaOpenUrlWrap {
		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.OpenUrl);
			// url is registered as both getter and setter, matching the counts 1 and 1.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "url", _g_get_url);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "url", _s_set_url);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if (LuaAPI.lua_gettop(L) == 1) {
					DrareRia.OpenUrl instance = new DrareRia.OpenUrl();
					translator.Push(L, instance);
					return 1;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to DrareRia.OpenUrl constructor!");
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_url(RealStatePtr L) {
			try {
				DrareRia.OpenUrl self = (DrareRia.OpenUrl)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				// url crosses as a plain Lua string in both directions; the setter reads it from
				// index 2.
				LuaAPI.lua_pushstring(L, self.url);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _s_set_url(RealStatePtr L) {
			try {
				DrareRia.OpenUrl self = (DrareRia.OpenUrl)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
				self.url = LuaAPI.lua_tostring(L, 2);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}
	}

	public class DrareRiaOptimizedScrollViewWrap {
		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DrareRia.OptimizedScrollView);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DataSource", _g_get_DataSource);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DataSource", _s_set_DataSource);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if (LuaAPI.lua_gettop(L) == 1) {
					DrareRia.OptimizedScrollView instance = new DrareRia.OptimizedScrollView();
					translator.Push(L, instance);
					return 1;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to DrareRia.OptimizedScrollView constructor!");
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_DataSource(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				DrareRia.OptimizedScrollView self = (DrareRia.OptimizedScrollView)translator.FastGetCSObj(L, 1);
				// PushAny picks the Lua form from the value's runtime type rather than from the
				// declared interface type.
				translator.PushAny(L, self.DataSource);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _s_set_DataSource(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				DrareRia.OptimizedScrollView self = (DrareRia.OptimizedScrollView)translator.FastGetCSObj(L, 1);
				// GetObject is asked for the IDataSource interface, so the Lua value at index 2
				// must be convertible to it; the bridge class below implements that interface over
				// a Lua reference.
				self.DataSource = (DrareRia.OptimizedScrollView.IDataSource)translator.GetObject(L, 2, typeof(DrareRia.OptimizedScrollView.IDataSource));
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}
	}

	/// <summary>
	/// Implements IDataSource by calling the Lua function of the same name on a referenced Lua
	/// object, with that object as the first argument; __Create and the constructor only store the
	/// reference and environment.
	/// </summary>
	public class DrareRiaOptimizedScrollViewIDataSourceBridge : LuaBase, DrareRia.OptimizedScrollView.IDataSource {
		public static LuaBase __Create(int reference, LuaEnv luaenv) {
			return new DrareRiaOptimizedScrollViewIDataSourceBridge(reference, luaenv);
		}

		public DrareRiaOptimizedScrollViewIDataSourceBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) {
		}

		// Leaves the function and its self argument on the stack; returns the error handler index.
		int PrepareCall(string methodName) {
			RealStatePtr L = luaEnv.L;
			// load_error_func pushes the environment's error handler and errFunc is its stack
			// index, so errFunc - 1 is the height before this call; it is what every error path
			// passes and what each caller's final settop uses.
			int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			LuaAPI.lua_getref(L, luaReference);
			LuaAPI.xlua_pushasciistring(L, methodName);
			// A nonzero status means the field lookup itself raised a Lua error, which is rethrown
			// as a C# exception.
			if (LuaAPI.xlua_pgettable(L, -2) != 0) {
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			// A missing field, or a field that is not a function, is reported as no such function
			// plus the name.
			if (!LuaAPI.lua_isfunction(L, -1)) {
				LuaAPI.xlua_pushasciistring(L, "no such function " + methodName);
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			// Trace from an empty stack: handler at 1 (errFunc), object at 2, function at 3;
			// pushvalue copies the object to 4 and remove(-3) drops the original, leaving handler
			// 1, function 2, self 3.
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L, -3);
			return errFunc;
		}

		/// <summary>
		/// argCount includes self, so callers pass one more than the interface method's parameter
		/// count; errFunc serves as the message handler, and a nonzero status is rethrown as a C#
		/// exception.
		/// </summary>
		void Invoke(int errFunc, int argCount, int resultCount) {
			if (LuaAPI.lua_pcall(luaEnv.L, argCount, resultCount, errFunc) != 0) {
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
		}

		void DrareRia.OptimizedScrollView.IDataSource.OnInitialized() {
			int errFunc = PrepareCall("OnInitialized");
			// Only self is passed and no result is requested.
			Invoke(errFunc, 1, 0);
			// Setting the top to errFunc - 1 pops the handler and leaves the stack as it was
			// before PrepareCall.
			LuaAPI.lua_settop(luaEnv.L, errFunc - 1);
		}

		bool DrareRia.OptimizedScrollView.IDataSource.SetupNode(UnityEngine.RectTransform transform, int index) {
			RealStatePtr L = luaEnv.L;
			ObjectTranslator translator = luaEnv.translator;
			int errFunc = PrepareCall("SetupNode");
			// Arguments must be pushed after PrepareCall so that they sit above self, giving
			// function, self, transform, index and hence argCount 3.
			translator.Push(L, transform);
			LuaAPI.xlua_pushinteger(L, index);
			Invoke(errFunc, 3, 1);
			// After pcall the one result takes the function's slot at errFunc + 1; lua_toboolean
			// treats nil and false as false and all else as true, so a Lua function returning
			// nothing yields false.
			bool result = LuaAPI.lua_toboolean(L, errFunc + 1);
			// The result is read before this settop because settop discards it together with the
			// handler.
			LuaAPI.lua_settop(L, errFunc - 1);
			return result;
		}

		void DrareRia.OptimizedScrollView.IDataSource.RemoveNode(UnityEngine.RectTransform transform) {
			RealStatePtr L = luaEnv.L;
			ObjectTranslator translator = luaEnv.translator;
			int errFunc = PrepareCall("RemoveNode");
			translator.Push(L, transform);
			// self and transform make two arguments; no result is requested, since RemoveNode
			// returns nothing.
			Invoke(errFunc, 2, 0);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
}
