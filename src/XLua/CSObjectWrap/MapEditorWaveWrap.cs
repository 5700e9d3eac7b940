/*
 * Exposes MapEditorWave to Lua through xLua, so Lua scripts can create instances, call Init and
 * read or replace its eight UI component references. __Register fills the instance method, getter
 * and setter tables for the type and then registers a class table whose constructor is
 * __CreateInstance. Every callback finds the ObjectTranslator for the calling Lua state, takes the
 * target object from stack slot 1 and converts its arguments from the slots after it. Each
 * callback turns any C# exception into a Lua error instead of letting it cross into native code.
 */
using System;

namespace XLua.CSObjectWrap
{
using LuaDLL = global::XLua.LuaDLL.Lua;
using LuaCSFunction = global::XLua.LuaDLL.lua_CSFunction;

/// <summary>
/// Holds only static callbacks and keeps no state of its own; all data lives on the wrapped
/// MapEditorWave objects and in the translator tied to each Lua state.
/// </summary>
public class MapEditorWaveWrap {	
	public static void __Register(IntPtr L) {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		System.Type type = typeof(MapEditorWave);
		// The last three counts (1 method, 8 getters, 8 setters) match the RegisterFunc calls
		// below, so adding or removing a field or method here means changing these numbers too.
		Utils.BeginObjectRegister(type, L, translator, 0, 1, 8, 8);
		
		// Lua calls this as obj:Init(level, wave, waves), so the object sits in slot 1 and the
		// three arguments sit in slots 2 to 4 when _m_Init runs.
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
		
			// The getter names are the field names Lua reads, for example obj.input_wave, and each
			// must match a field on MapEditorWave exactly.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_wave", _g_get_input_wave);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_enemyId", _g_get_input_enemyId);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_enemyNumber", _g_get_input_enemyNumber);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_startTime", _g_get_input_startTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_totalTime", _g_get_input_totalTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "input_bornPos", _g_get_input_bornPos);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "text_power", _g_get_text_power);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "bt_delete", _g_get_bt_delete);
			
			// Setters use the same names as the getters, so obj.input_wave = x in Lua goes to
			// _s_set_input_wave.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_wave", _s_set_input_wave);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_enemyId", _s_set_input_enemyId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_enemyNumber", _s_set_input_enemyNumber);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_startTime", _s_set_input_startTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_totalTime", _s_set_input_totalTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "input_bornPos", _s_set_input_bornPos);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "text_power", _s_set_text_power);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "bt_delete", _s_set_bt_delete);
		
		
		// This closes the instance registration; the class registration below must come after it
		// for the same type.
		Utils.EndObjectRegister(type, L, translator, null, null,
		    null, null, null);

		// Registers the class table with __CreateInstance as its constructor and no static getters
		// or setters, because MapEditorWave exposes no static members here.
		Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
		
		Utils.EndClassRegister(type, L, translator);
        
	}
	
	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a function pointer on AOT
	/// platforms such as IL2CPP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int __CreateInstance(IntPtr L) {
		
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
        	// A call like MapEditorWave() leaves only the class table on the stack, so a top of 1
        	// means no constructor arguments; any other count reaches the error below.
        	if(LuaDLL.lua_gettop(L) == 1)
            {
				
                MapEditorWave gen_ret = new MapEditorWave();
				translator.Push(L, gen_ret);
            	return 1;
            }
			
		}
		catch(System.Exception gen_e) {
			// luaL_error raises a Lua error, so the returned value only satisfies the C# signature
			// and the exception text becomes the Lua error message.
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        // This is reached only when the argument count is not 1, because the success path already
        // returned.
        return LuaDLL.luaL_error(L, "invalid arguments to MapEditorWave constructor!");
        
    }
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _m_Init(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Slot 1 is the receiver of the colon call; FastGetCSObj takes the C# object from that
			// slot without a type check, and the cast then applies the type.
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
		    
			// GetObject converts each slot to the requested type, so the order level, wave, waves
			// must match the order of Init's parameters.
			MapEditorSavedLevel.Level _level = (MapEditorSavedLevel.Level)translator.GetObject(L, 2, typeof(MapEditorSavedLevel.Level));
			MapEditorSavedLevel.Wave _wave = (MapEditorSavedLevel.Wave)translator.GetObject(L, 3, typeof(MapEditorSavedLevel.Wave));
			MapEditorWaves _this = (MapEditorWaves)translator.GetObject(L, 4, typeof(MapEditorWaves));
			
            gen_to_be_invoked.Init( _level, _wave, _this );
            
            
            
            // Init returns nothing, so the callback pushes no values and reports zero results to
            // Lua.
            return 0;
        } catch(System.Exception gen_e) {
            return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
        }
	}
	
	
	
	
	
	
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_wave(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            // The field value is pushed as a Lua userdata reference to the same Unity component,
            // not as a copy of its text.
            translator.Push(L, gen_to_be_invoked.input_wave);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        // The getter always reports one result, the value pushed inside the try block.
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_enemyId(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            // This follows the same pattern as _g_get_input_wave, but reads input_enemyId.
            translator.Push(L, gen_to_be_invoked.input_enemyId);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_enemyNumber(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            translator.Push(L, gen_to_be_invoked.input_enemyNumber);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_startTime(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            translator.Push(L, gen_to_be_invoked.input_startTime);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_totalTime(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            translator.Push(L, gen_to_be_invoked.input_totalTime);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_input_bornPos(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            // This pushes the input_bornPos component; Lua reads it as a single InputField, not as
            // a position value.
            translator.Push(L, gen_to_be_invoked.input_bornPos);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_text_power(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            // text_power is a UnityEngine.UI.Text, unlike the InputField fields above, and is
            // pushed the same way.
            translator.Push(L, gen_to_be_invoked.text_power);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _g_get_bt_delete(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
            // bt_delete is pushed as a Button reference, so Lua can reach the same component the
            // C# side uses.
            translator.Push(L, gen_to_be_invoked.bt_delete);
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 1;
	}
	
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_wave(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				// For a field assignment, slot 1 holds the object and slot 2 holds the new value,
				// which GetObject converts to an InputField before it is stored.
				gen_to_be_invoked.input_wave = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        // Assignment returns nothing to Lua, so the callback reports zero results.
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_enemyId(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.input_enemyId = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_enemyNumber(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.input_enemyNumber = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_startTime(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.input_startTime = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_totalTime(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.input_totalTime = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_input_bornPos(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				// input_bornPos is replaced with whatever InputField Lua passes in slot 2; the
				// object keeps no other copy of the old reference.
				gen_to_be_invoked.input_bornPos = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_text_power(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				// This setter converts to UnityEngine.UI.Text, not InputField, so text_power needs
				// a Text component from Lua.
				gen_to_be_invoked.text_power = (UnityEngine.UI.Text)translator.GetObject(L, 2, typeof(UnityEngine.UI.Text));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _s_set_bt_delete(IntPtr L) {
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			MapEditorWave gen_to_be_invoked = (MapEditorWave)translator.FastGetCSObj(L, 1);
				// bt_delete is converted to a UnityEngine.UI.Button; this is the only Button among
				// the fields.
				gen_to_be_invoked.bt_delete = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
		} catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return 0;
	}
	
	
}
}
