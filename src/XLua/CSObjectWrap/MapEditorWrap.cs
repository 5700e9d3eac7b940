/*
 * Exposes the static side of MapEditor to Lua: four parameterless static methods and three static
 * fields, plus a constructor that takes no arguments. No instance members are registered, so Lua
 * works with MapEditor mostly through its class table. Static callbacks read no receiver, so
 * static setters take their value from stack slot 1 rather than slot 2. Each callback turns C#
 * exceptions into Lua errors.
 */
using System;

namespace XLua.CSObjectWrap
{
using LuaDLL = global::XLua.LuaDLL.Lua;
using LuaCSFunction = global::XLua.LuaDLL.lua_CSFunction;

/// <summary>
/// Holds only static callbacks; the level and enemy data they reach live in MapEditor's static
/// fields, which are shared by every Lua caller.
/// </summary>
public class MapEditorWrap {	
	public static void __Register(IntPtr L) {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		System.Type type = typeof(MapEditor);
		// All zero counts give instances an empty method, getter and setter table, so a MapEditor
		// object created from Lua has no members reachable through this wrapper.
		Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
		
		
		
		
		
		
		Utils.EndObjectRegister(type, L, translator, null, null,
		    null, null, null);

		// The 3 static getters and 3 static setters match the CLS_GETTER_IDX and CLS_SETTER_IDX
		// entries below.
		Utils.BeginClassRegister(type, L, __CreateInstance, 5, 3, 3);
		// Lua calls these as MapEditor.Load() and so on; the callbacks ignore any arguments
		// passed.
		Utils.RegisterFunc(L, Utils.CLS_IDX, "Load", _m_Load_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SavedLevel", _m_SavedLevel_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SavedEnemy", _m_SavedEnemy_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ExportLevel", _m_ExportLevel_xlua_st_);
            
		
        
		// These are static fields, so Lua reads them as MapEditor.save_levels with no instance
		// needed.
		Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "save_levels", _g_get_save_levels);
        Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "save_enemys", _g_get_save_enemys);
        Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "copy_level", _g_get_copy_level);
        
		Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "save_levels", _s_set_save_levels);
        Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "save_enemys", _s_set_save_enemys);
        Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "copy_level", _s_set_copy_level);
        
		
		Utils.EndClassRegister(type, L, translator);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int __CreateInstance(IntPtr L) {
		
		try {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
        	// Only the class table is on the stack for MapEditor(), so a top of 1 is the sole
        	// accepted form; passing any argument gives the error below.
        	if(LuaDLL.lua_gettop(L) == 1)
            {
				
                MapEditor gen_ret = new MapEditor();
				translator.Push(L, gen_ret);
            	return 1;
            }
			
		}
		catch(System.Exception gen_e) {
			return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
		}
        return LuaDLL.luaL_error(L, "invalid arguments to MapEditor constructor!");
        
    }
	
	
	
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _m_Load_xlua_st_(IntPtr L) {
        try {
            
            
            // The call takes no arguments and no translator is needed, since nothing is read from
            // or pushed onto the Lua stack.
            MapEditor.Load(  );
            
            
            
            // No value is pushed, so Lua receives no results.
            return 0;
        } catch(System.Exception gen_e) {
            return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _m_SavedLevel_xlua_st_(IntPtr L) {
        try {
            
            
            MapEditor.SavedLevel(  );
            
            
            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _m_SavedEnemy_xlua_st_(IntPtr L) {
        try {
            
            
            MapEditor.SavedEnemy(  );
            
            
            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _m_ExportLevel_xlua_st_(IntPtr L) {
        try {
            
            
            MapEditor.ExportLevel(  );
            
            
            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
	
	
        
        
        
        
        
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_save_levels(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This pushes the current MapEditorSavedLevel object referenced by the static
                // field, so changes Lua makes through it reach the same object C# holds.
                translator.Push(L, MapEditor.save_levels);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_save_enemys(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, MapEditor.save_enemys);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_copy_level(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, MapEditor.copy_level);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_save_levels(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
                // With no receiver for a static field, the assigned value is in slot 1, unlike
                // instance setters where it is in slot 2.
                MapEditor.save_levels = (MapEditorSavedLevel)translator.GetObject(L, 1, typeof(MapEditorSavedLevel));
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_save_enemys(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
                MapEditor.save_enemys = (MapEditorSavedEnemy)translator.GetObject(L, 1, typeof(MapEditorSavedEnemy));
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_copy_level(IntPtr L) {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
                // copy_level holds a single MapEditorSavedLevel.Level, the same nested type that
                // MapEditorWave.Init takes as its first argument.
                MapEditor.copy_level = (MapEditorSavedLevel.Level)translator.GetObject(L, 1, typeof(MapEditorSavedLevel.Level));
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
}
}
