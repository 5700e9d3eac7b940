/*
 * Exposes the static members of QCSDKPucConst to Lua through xLua by building one class table per
 * Lua state. Seven integer names are copied into that table as fixed numbers at registration.
 * Forty-six other static fields each get a getter that reads the C# field on every Lua access and
 * a setter that writes the converted Lua value back, so Lua and C# share those values. __Register
 * must run for a state before Lua code uses the class, because the getters and setters are reached
 * only through the tables it builds. Calling the class table with no arguments goes to
 * __CreateInstance, which returns an instance with no members exposed.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state of its own; the only shared state is the
    /// QCSDKPucConst static fields that the getters read and the setters write.
    /// </summary>
    public class QCSDKPucConstWrap 
    {
        /// <summary>
        /// Takes a Lua state pointer and fills the instance and class tables in a fixed begin,
        /// register, end order, because each Register call addresses a table by its stack offset as
        /// the preceding Begin call left it.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			// The translator maps C# objects to values in this particular Lua state;
			// __CreateInstance repeats the same lookup instead of reading a stored field.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(QCSDKPucConst);
			// Zero counts and -1 mean instances get no methods, getters or setters of their own,
			// so every name below is reached through the class table and not through an object.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			// The null tables match the empty instance registration begun above, closing it before
			// the class registration starts.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Passes __CreateInstance as the constructor and sizes the tables: 8 class fields, and
            // 46 getters and 46 setters, which matches the 46 names in each RegisterFunc list
            // below. After this call the class table is at -4, the getter table at -2 and the
            // setter table at -1, the offsets the following calls rely on.
            Utils.BeginClassRegister(type, L, __CreateInstance, 8, 46, 46);
			// Each of these seven is stored in the class table at -4 as a plain number taken from
			// the literal here, not read from QCSDKPucConst, so Lua always sees, for example,
			// FuncRealName as 10. None of the seven has a getter or setter, so later changes to a
			// C# member of the same name do not reach Lua.
			Utils.RegisterObject(L, translator, -4, "FuncInit", (int)1);
			Utils.RegisterObject(L, translator, -4, "FuncLogin", (int)2);
			Utils.RegisterObject(L, translator, -4, "FuncLogout", (int)3);
			Utils.RegisterObject(L, translator, -4, "FuncPurchase", (int)4);
			Utils.RegisterObject(L, translator, -4, "FuncExit", (int)5);
			// The values jump from 5 to 10 here; Lua code comparing against these names gets
			// exactly the numbers written in this list.
			Utils.RegisterObject(L, translator, -4, "FuncRealName", (int)10);
			Utils.RegisterObject(L, translator, -4, "FuncBindAccount", (int)11);
			
			
			// The getter table at -2 maps each name to a function, so a Lua read such as
			// QCSDKPucConst.FuncCustomerService calls _g_get_FuncCustomerService on every access
			// instead of returning a stored copy.
			Utils.RegisterFunc(L, -2, "FuncCustomerService", _g_get_FuncCustomerService);
            Utils.RegisterFunc(L, -2, "CategoryMsgCntChg", _g_get_CategoryMsgCntChg);
            // From kRequest through kPlayQuota the getters push strings; the integer getters
            // resume at RC_LoginPermission. The C# field type decides which push call each getter
            // uses.
            Utils.RegisterFunc(L, -2, "kRequest", _g_get_kRequest);
            Utils.RegisterFunc(L, -2, "kResult", _g_get_kResult);
            Utils.RegisterFunc(L, -2, "kGameId", _g_get_kGameId);
            Utils.RegisterFunc(L, -2, "kUserId", _g_get_kUserId);
            Utils.RegisterFunc(L, -2, "kChannel", _g_get_kChannel);
            Utils.RegisterFunc(L, -2, "kGameOrderId", _g_get_kGameOrderId);
            Utils.RegisterFunc(L, -2, "kProductId", _g_get_kProductId);
            Utils.RegisterFunc(L, -2, "kExtra", _g_get_kExtra);
            Utils.RegisterFunc(L, -2, "kAccessToken", _g_get_kAccessToken);
            Utils.RegisterFunc(L, -2, "kAccessTokenExpire", _g_get_kAccessTokenExpire);
            Utils.RegisterFunc(L, -2, "kMessage", _g_get_kMessage);
            Utils.RegisterFunc(L, -2, "kCategory", _g_get_kCategory);
            Utils.RegisterFunc(L, -2, "kCount", _g_get_kCount);
            Utils.RegisterFunc(L, -2, "kAge", _g_get_kAge);
            Utils.RegisterFunc(L, -2, "kGuestMode", _g_get_kGuestMode);
            Utils.RegisterFunc(L, -2, "kQQSwitch", _g_get_kQQSwitch);
            Utils.RegisterFunc(L, -2, "kOaidEnabled", _g_get_kOaidEnabled);
            Utils.RegisterFunc(L, -2, "kGameVersion", _g_get_kGameVersion);
            Utils.RegisterFunc(L, -2, "kGuestThreshold", _g_get_kGuestThreshold);
            Utils.RegisterFunc(L, -2, "kGuestAlertThreshold", _g_get_kGuestAlertThreshold);
            Utils.RegisterFunc(L, -2, "kLoginAfterInit", _g_get_kLoginAfterInit);
            Utils.RegisterFunc(L, -2, "kPermissionHint", _g_get_kPermissionHint);
            Utils.RegisterFunc(L, -2, "kPermissions", _g_get_kPermissions);
            Utils.RegisterFunc(L, -2, "kRequiredPermissions", _g_get_kRequiredPermissions);
            Utils.RegisterFunc(L, -2, "kPayLimitOnce", _g_get_kPayLimitOnce);
            Utils.RegisterFunc(L, -2, "kPayLimitMonth", _g_get_kPayLimitMonth);
            Utils.RegisterFunc(L, -2, "kPayLimitLeft", _g_get_kPayLimitLeft);
            Utils.RegisterFunc(L, -2, "kPlayQuota", _g_get_kPlayQuota);
            // The RC_, ID_ and Result names are integer fields, handled like FuncCustomerService
            // and CategoryMsgCntChg above.
            Utils.RegisterFunc(L, -2, "RC_LoginPermission", _g_get_RC_LoginPermission);
            Utils.RegisterFunc(L, -2, "RC_Register", _g_get_RC_Register);
            Utils.RegisterFunc(L, -2, "RC_Protocol_Dialog", _g_get_RC_Protocol_Dialog);
            Utils.RegisterFunc(L, -2, "RC_WelcomePermission", _g_get_RC_WelcomePermission);
            Utils.RegisterFunc(L, -2, "RC_GuestNotification", _g_get_RC_GuestNotification);
            Utils.RegisterFunc(L, -2, "RC_GuestStorage", _g_get_RC_GuestStorage);
            Utils.RegisterFunc(L, -2, "RC_ReLogin", _g_get_RC_ReLogin);
            Utils.RegisterFunc(L, -2, "RC_RegisterClause", _g_get_RC_RegisterClause);
            Utils.RegisterFunc(L, -2, "RC_BindSelect", _g_get_RC_BindSelect);
            Utils.RegisterFunc(L, -2, "RC_RealName", _g_get_RC_RealName);
            Utils.RegisterFunc(L, -2, "RC_Payment", _g_get_RC_Payment);
            Utils.RegisterFunc(L, -2, "RC_MsgDialog", _g_get_RC_MsgDialog);
            Utils.RegisterFunc(L, -2, "ID_GuestNotification", _g_get_ID_GuestNotification);
            Utils.RegisterFunc(L, -2, "ResultSuccess", _g_get_ResultSuccess);
            Utils.RegisterFunc(L, -2, "ResultCancelled", _g_get_ResultCancelled);
            Utils.RegisterFunc(L, -2, "ResultFailed", _g_get_ResultFailed);
            
			// The setter table at -1 mirrors the getter list name for name, so each of the 46
			// names can also be assigned from Lua. Such an assignment writes straight into the C#
			// static field that the matching getter reads.
			Utils.RegisterFunc(L, -1, "FuncCustomerService", _s_set_FuncCustomerService);
            Utils.RegisterFunc(L, -1, "CategoryMsgCntChg", _s_set_CategoryMsgCntChg);
            Utils.RegisterFunc(L, -1, "kRequest", _s_set_kRequest);
            Utils.RegisterFunc(L, -1, "kResult", _s_set_kResult);
            Utils.RegisterFunc(L, -1, "kGameId", _s_set_kGameId);
            Utils.RegisterFunc(L, -1, "kUserId", _s_set_kUserId);
            Utils.RegisterFunc(L, -1, "kChannel", _s_set_kChannel);
            Utils.RegisterFunc(L, -1, "kGameOrderId", _s_set_kGameOrderId);
            Utils.RegisterFunc(L, -1, "kProductId", _s_set_kProductId);
            Utils.RegisterFunc(L, -1, "kExtra", _s_set_kExtra);
            Utils.RegisterFunc(L, -1, "kAccessToken", _s_set_kAccessToken);
            Utils.RegisterFunc(L, -1, "kAccessTokenExpire", _s_set_kAccessTokenExpire);
            Utils.RegisterFunc(L, -1, "kMessage", _s_set_kMessage);
            Utils.RegisterFunc(L, -1, "kCategory", _s_set_kCategory);
            Utils.RegisterFunc(L, -1, "kCount", _s_set_kCount);
            Utils.RegisterFunc(L, -1, "kAge", _s_set_kAge);
            Utils.RegisterFunc(L, -1, "kGuestMode", _s_set_kGuestMode);
            Utils.RegisterFunc(L, -1, "kQQSwitch", _s_set_kQQSwitch);
            Utils.RegisterFunc(L, -1, "kOaidEnabled", _s_set_kOaidEnabled);
            Utils.RegisterFunc(L, -1, "kGameVersion", _s_set_kGameVersion);
            Utils.RegisterFunc(L, -1, "kGuestThreshold", _s_set_kGuestThreshold);
            Utils.RegisterFunc(L, -1, "kGuestAlertThreshold", _s_set_kGuestAlertThreshold);
            Utils.RegisterFunc(L, -1, "kLoginAfterInit", _s_set_kLoginAfterInit);
            Utils.RegisterFunc(L, -1, "kPermissionHint", _s_set_kPermissionHint);
            Utils.RegisterFunc(L, -1, "kPermissions", _s_set_kPermissions);
            Utils.RegisterFunc(L, -1, "kRequiredPermissions", _s_set_kRequiredPermissions);
            Utils.RegisterFunc(L, -1, "kPayLimitOnce", _s_set_kPayLimitOnce);
            Utils.RegisterFunc(L, -1, "kPayLimitMonth", _s_set_kPayLimitMonth);
            Utils.RegisterFunc(L, -1, "kPayLimitLeft", _s_set_kPayLimitLeft);
            Utils.RegisterFunc(L, -1, "kPlayQuota", _s_set_kPlayQuota);
            Utils.RegisterFunc(L, -1, "RC_LoginPermission", _s_set_RC_LoginPermission);
            Utils.RegisterFunc(L, -1, "RC_Register", _s_set_RC_Register);
            Utils.RegisterFunc(L, -1, "RC_Protocol_Dialog", _s_set_RC_Protocol_Dialog);
            Utils.RegisterFunc(L, -1, "RC_WelcomePermission", _s_set_RC_WelcomePermission);
            Utils.RegisterFunc(L, -1, "RC_GuestNotification", _s_set_RC_GuestNotification);
            Utils.RegisterFunc(L, -1, "RC_GuestStorage", _s_set_RC_GuestStorage);
            Utils.RegisterFunc(L, -1, "RC_ReLogin", _s_set_RC_ReLogin);
            Utils.RegisterFunc(L, -1, "RC_RegisterClause", _s_set_RC_RegisterClause);
            Utils.RegisterFunc(L, -1, "RC_BindSelect", _s_set_RC_BindSelect);
            Utils.RegisterFunc(L, -1, "RC_RealName", _s_set_RC_RealName);
            Utils.RegisterFunc(L, -1, "RC_Payment", _s_set_RC_Payment);
            Utils.RegisterFunc(L, -1, "RC_MsgDialog", _s_set_RC_MsgDialog);
            Utils.RegisterFunc(L, -1, "ID_GuestNotification", _s_set_ID_GuestNotification);
            Utils.RegisterFunc(L, -1, "ResultSuccess", _s_set_ResultSuccess);
            Utils.RegisterFunc(L, -1, "ResultCancelled", _s_set_ResultCancelled);
            Utils.RegisterFunc(L, -1, "ResultFailed", _s_set_ResultFailed);
            
			// Hands the class, getter and setter tables back to the library, which links them so
			// that name lookups on the class reach the functions above. It has to come after every
			// Register call, because those calls depend on the stack offsets still being valid.
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Runs when Lua calls the class table. With a call through __call, the class table itself
        /// is the first argument, so a stack top of exactly 1 means no constructor arguments were
        /// given.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Example: QCSDKPucConst() leaves 1 value on the stack and builds an object;
				// QCSDKPucConst(0) leaves 2 values and falls through to the argument error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					QCSDKPucConst gen_ret = new QCSDKPucConst();
					// The translator pushes the new object into this Lua state; returning 1 tells
					// Lua that one result is on the stack.
					translator.Push(L, gen_ret);
					return 1;
				}
				
			} catch(Exception gen_e) {
				// Any C# exception, including one thrown by the constructor, reaches Lua as an
				// error whose text starts with c# exception: followed by the exception's text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count is not 1, because the successful branch returns
            // early.
            return LuaAPI.luaL_error(L, "invalid arguments to QCSDKPucConst constructor!");
            
        }
        
		
        
        /// <summary>
        /// Pushes the current FuncCustomerService integer. Unlike the seven fixed values above, it
        /// is read from C# on every access, so a change made on either side shows up on the next
        /// read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FuncCustomerService(IntPtr L)
        {
			// Each getter wraps its single push in the same try, so a failure reaches the Lua
			// caller as an error with the exception text.
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.FuncCustomerService);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Returns 1 because exactly one value, the field's current value, was pushed.
            return 1;
        }
        
        /// <summary>
        /// Reads the integer CategoryMsgCntChg at call time, so the result reflects any earlier
        /// _s_set_CategoryMsgCntChg.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CategoryMsgCntChg(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.CategoryMsgCntChg);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// First of the string getters: lua_pushstring places the current text of kRequest on the
        /// Lua stack as a Lua string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kRequest(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kRequest);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kResult as it is at the moment of the read, including a value stored by
        /// _s_set_kResult.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kResult(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kResult);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kGameId on each access, so Lua never holds a stale copy of it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGameId(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGameId);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns the current kUserId text, paired with _s_set_kUserId below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kUserId(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kUserId);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes kChannel as it currently stands in C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kChannel(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kChannel);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kGameOrderId at call time, so a value written from either Lua or C# is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGameOrderId(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGameOrderId);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kProductId as a Lua string on every access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kProductId(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kProductId);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kExtra fresh on each lookup; nothing is cached in Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kExtra(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kExtra);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current kAccessToken text, paired with _s_set_kAccessToken.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kAccessToken(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kAccessToken);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kAccessTokenExpire as a string, even though the name suggests a number, because
        /// the C# field is pushed with lua_pushstring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kAccessTokenExpire(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kAccessTokenExpire);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kMessage on each access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kMessage(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kMessage);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current kCategory string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kCategory(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kCategory);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kCount as text: this is a string field, unlike the integer fields such as
        /// CategoryMsgCntChg.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kCount(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kCount);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes kAge as a string, not as a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kAge(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kAge);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kGuestMode at call time, so it reflects any earlier _s_set_kGuestMode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGuestMode(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGuestMode);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current kQQSwitch text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kQQSwitch(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kQQSwitch);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kOaidEnabled as a string, not as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kOaidEnabled(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kOaidEnabled);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kGameVersion fresh on each lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGameVersion(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGameVersion);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes kGuestThreshold as a string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGuestThreshold(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGuestThreshold);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns the current kGuestAlertThreshold text, paired with _s_set_kGuestAlertThreshold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kGuestAlertThreshold(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kGuestAlertThreshold);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes kLoginAfterInit as a string, not as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kLoginAfterInit(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kLoginAfterInit);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kPermissionHint on each access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPermissionHint(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPermissionHint);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns the current kPermissions text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPermissions(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPermissions);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes kRequiredPermissions as it currently stands in C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kRequiredPermissions(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kRequiredPermissions);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns kPayLimitOnce as a string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPayLimitOnce(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPayLimitOnce);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads kPayLimitMonth at call time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPayLimitMonth(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPayLimitMonth);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current kPayLimitLeft text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPayLimitLeft(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPayLimitLeft);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Last of the string getters: returns kPlayQuota as it currently stands in C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_kPlayQuota(IntPtr L)
        {
			try {
			
                LuaAPI.lua_pushstring(L, QCSDKPucConst.kPlayQuota);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Integer getters resume here: xlua_pushinteger pushes the current RC_LoginPermission as a
        /// Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_LoginPermission(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_LoginPermission);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads RC_Register at call time, so the result reflects any earlier _s_set_RC_Register.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_Register(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_Register);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current RC_Protocol_Dialog integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_Protocol_Dialog(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_Protocol_Dialog);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns RC_WelcomePermission as a number on every access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_WelcomePermission(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_WelcomePermission);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads RC_GuestNotification fresh on each lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_GuestNotification(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_GuestNotification);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current RC_GuestStorage integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_GuestStorage(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_GuestStorage);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns RC_ReLogin as it currently stands in C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_ReLogin(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_ReLogin);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads RC_RegisterClause at call time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_RegisterClause(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_RegisterClause);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current RC_BindSelect integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_BindSelect(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_BindSelect);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns RC_RealName as a number on each access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_RealName(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_RealName);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Reads RC_Payment fresh on each lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_Payment(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_Payment);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current RC_MsgDialog integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RC_MsgDialog(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.RC_MsgDialog);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns ID_GuestNotification, a separate field from RC_GuestNotification with its own
        /// getter and setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ID_GuestNotification(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.ID_GuestNotification);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Pushes the current ResultSuccess integer; Lua code comparing results against it sees any
        /// change made through _s_set_ResultSuccess.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ResultSuccess(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.ResultSuccess);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Returns ResultCancelled as it currently stands in C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ResultCancelled(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.ResultCancelled);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        /// <summary>
        /// Last getter: reads ResultFailed at call time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ResultFailed(IntPtr L)
        {
			try {
			
                LuaAPI.xlua_pushinteger(L, QCSDKPucConst.ResultFailed);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        
        /// <summary>
        /// A static setter receives the assigned value as its first argument, with no object
        /// argument before it. xlua_tointeger follows Lua's conversion rules, so the string "12"
        /// becomes 12 and a non-numeric value becomes 0 without raising an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FuncCustomerService(IntPtr L)
        {
			// As in the getters, a C# exception during the store becomes a Lua error instead of
			// escaping.
			try {
                
			    QCSDKPucConst.FuncCustomerService = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Returns 0 because an assignment gives no values back to Lua.
            return 0;
        }
        
        /// <summary>
        /// Stores into CategoryMsgCntChg, which _g_get_CategoryMsgCntChg returns on the next Lua
        /// read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CategoryMsgCntChg(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.CategoryMsgCntChg = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// First of the string setters: lua_tostring converts a Lua number to its text, so 5 is
        /// stored as "5", while nil and other non-string values come through as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kRequest(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kRequest = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kResult, which _g_get_kResult then returns to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kResult(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kResult = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kGameId for both C# code and later Lua reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGameId(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGameId = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new kUserId text; a Lua number is stored in its string form.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kUserId(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kUserId = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kChannel, the field shared with _g_get_kChannel.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kChannel(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kChannel = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kGameOrderId, which the next read through _g_get_kGameOrderId returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGameOrderId(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGameOrderId = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new kProductId text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kProductId(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kProductId = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kExtra, which C# code sees immediately, since no copy is kept.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kExtra(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kExtra = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kAccessToken with the converted first argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kAccessToken(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kAccessToken = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores kAccessTokenExpire as text, so assigning the number 60 stores "60".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kAccessTokenExpire(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kAccessTokenExpire = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kMessage for later reads from either side.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kMessage(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kMessage = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kCategory with the converted argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kCategory(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kCategory = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores kCount as a string, even when Lua assigns a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kCount(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kCount = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kAge as text, matching its string getter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kAge(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kAge = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kGuestMode; a Lua boolean gives null here, because lua_tostring does not
        /// convert booleans.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGuestMode(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGuestMode = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new kQQSwitch text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kQQSwitch(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kQQSwitch = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kOaidEnabled as a string; assigning true from Lua does not give the text "true".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kOaidEnabled(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kOaidEnabled = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kGameVersion for both C# code and later Lua reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGameVersion(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGameVersion = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores kGuestThreshold as text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGuestThreshold(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGuestThreshold = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kGuestAlertThreshold, the field read by _g_get_kGuestAlertThreshold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kGuestAlertThreshold(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kGuestAlertThreshold = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kLoginAfterInit with the converted first argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kLoginAfterInit(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kLoginAfterInit = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new kPermissionHint text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPermissionHint(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPermissionHint = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kPermissions; a Lua table is not converted and gives null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPermissions(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPermissions = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kRequiredPermissions for later reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kRequiredPermissions(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kRequiredPermissions = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores kPayLimitOnce as text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPayLimitOnce(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPayLimitOnce = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes kPayLimitMonth, which _g_get_kPayLimitMonth returns next.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPayLimitMonth(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPayLimitMonth = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces kPayLimitLeft with the converted argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPayLimitLeft(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPayLimitLeft = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Last string setter: stores kPlayQuota.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_kPlayQuota(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.kPlayQuota = LuaAPI.lua_tostring(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Integer setters resume here: RC_LoginPermission takes xlua_tointeger of the first
        /// argument, so a non-numeric value stores 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_LoginPermission(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_LoginPermission = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes RC_Register, which _g_get_RC_Register then returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_Register(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_Register = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces RC_Protocol_Dialog for both C# code and later Lua reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_Protocol_Dialog(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_Protocol_Dialog = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new RC_WelcomePermission integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_WelcomePermission(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_WelcomePermission = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes RC_GuestNotification; ID_GuestNotification is unaffected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_GuestNotification(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_GuestNotification = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces RC_GuestStorage with the converted argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_GuestStorage(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_GuestStorage = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores RC_ReLogin, shared with _g_get_RC_ReLogin.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_ReLogin(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_ReLogin = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes RC_RegisterClause for later reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_RegisterClause(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_RegisterClause = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces RC_BindSelect; a numeric string such as "3" stores 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_BindSelect(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_BindSelect = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores the new RC_RealName integer, which is separate from the fixed FuncRealName value
        /// in the class table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_RealName(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_RealName = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes RC_Payment, which the next Lua read returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_Payment(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_Payment = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces RC_MsgDialog with the converted argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RC_MsgDialog(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.RC_MsgDialog = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Stores ID_GuestNotification; RC_GuestNotification keeps its own value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ID_GuestNotification(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.ID_GuestNotification = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Writes ResultSuccess, so Lua code that later compares results against it uses the new
        /// number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ResultSuccess(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.ResultSuccess = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Replaces ResultCancelled for both C# code and later Lua reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ResultCancelled(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.ResultCancelled = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        /// <summary>
        /// Last setter: stores ResultFailed, which _g_get_ResultFailed returns on the next read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ResultFailed(IntPtr L)
        {
			try {
                
			    QCSDKPucConst.ResultFailed = LuaAPI.xlua_tointeger(L, 1);
            } catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
    }
}
