/*
 * Exposes Aliyun.OSS.OssClient to Lua through xLua. __Register builds the instance method table
 * and the class constructor for the type. Each static callback reads its arguments from the Lua
 * stack, calls the matching OssClient member and pushes any result back. Every callback looks up
 * the ObjectTranslator for the running Lua state; instance callbacks take the client from stack
 * index 1, while the constructor starts at index 2 because index 1 holds the class table.
 * Overloads are chosen by ordered count and type tests, and C# exceptions inside a callback are
 * turned into Lua errors. Begin callbacks hand Lua an IAsyncResult that it passes back to the
 * matching End callback.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members: one registration entry point plus one callback per exposed
    /// OssClient member. Each callback has the lua_CSFunction shape: it receives the Lua state and
    /// returns how many values it left on the Lua stack as results. These are the functions Lua
    /// reaches when it calls a method on an OssClient value, looked up by the names given in
    /// __Register.
    /// </summary>
    public class AliyunOSSOssClientWrap
    {
        /// <summary>
        /// Installs the OssClient bindings into the given Lua state in two bracketed phases:
        /// instance methods between BeginObjectRegister and EndObjectRegister, then the class table
        /// between BeginClassRegister and EndClassRegister. The RegisterFunc calls work on the
        /// tables that the Begin call prepares, so they must stay between the two bracketing calls
        /// and keep their place in this order.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Each Lua state has its own translator in the pool, and looking it up by L ties this
			// registration to the state being set up rather than to some other state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The same Type object keys both the instance registration and the class registration
			// below, so the two halves describe one Lua-side type.
			System.Type type = typeof(Aliyun.OSS.OssClient);
			// In xLua's signature the four counts are metamethods, methods, getters and setters,
			// so this type registers methods only. The method count of 60 equals the number of
			// RegisterFunc lines that follow. If a name is added to or removed from that list,
			// this count has to change with it.
			Utils.BeginObjectRegister(type, L, translator, 0, 60, 0, 0, -1);
			
			
			
			// Each string is the key Lua code uses after a colon, as in client:CreateBucket(name),
			// and it is the C# member name verbatim, so renaming one here renames it in the Lua
			// API. Overloaded C# members share one name and one callback, which picks the overload
			// at run time from the arguments on the stack.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchCredentials", _m_SwitchCredentials);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEndpoint", _m_SetEndpoint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateBucket", _m_CreateBucket);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteBucket", _m_DeleteBucket);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ListBuckets", _m_ListBuckets);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketAcl", _m_SetBucketAcl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketAcl", _m_GetBucketAcl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketCors", _m_SetBucketCors);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketCors", _m_GetBucketCors);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteBucketCors", _m_DeleteBucketCors);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketLogging", _m_SetBucketLogging);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketLogging", _m_GetBucketLogging);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteBucketLogging", _m_DeleteBucketLogging);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketWebsite", _m_SetBucketWebsite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketWebsite", _m_GetBucketWebsite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteBucketWebsite", _m_DeleteBucketWebsite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketReferer", _m_SetBucketReferer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketReferer", _m_GetBucketReferer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBucketLifecycle", _m_SetBucketLifecycle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBucketLifecycle", _m_GetBucketLifecycle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoesBucketExist", _m_DoesBucketExist);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ListObjects", _m_ListObjects);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginListObjects", _m_BeginListObjects);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndListObjects", _m_EndListObjects);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PutObject", _m_PutObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginPutObject", _m_BeginPutObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndPutObject", _m_EndPutObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PutBigObject", _m_PutBigObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumableUploadObject", _m_ResumableUploadObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AppendObject", _m_AppendObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginAppendObject", _m_BeginAppendObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndAppendObject", _m_EndAppendObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetObject", _m_GetObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginGetObject", _m_BeginGetObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndGetObject", _m_EndGetObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetObjectMetadata", _m_GetObjectMetadata);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteObject", _m_DeleteObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteObjects", _m_DeleteObjects);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CopyObject", _m_CopyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginCopyObject", _m_BeginCopyObject);
			// The end call for BeginCopyObject is registered under EndCopyResult, the OssClient
			// member name, so Lua code looking for EndCopyObject will not find it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndCopyResult", _m_EndCopyResult);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CopyBigObject", _m_CopyBigObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumableCopyObject", _m_ResumableCopyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ModifyObjectMeta", _m_ModifyObjectMeta);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoesObjectExist", _m_DoesObjectExist);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetObjectAcl", _m_SetObjectAcl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetObjectAcl", _m_GetObjectAcl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GeneratePresignedUri", _m_GeneratePresignedUri);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GeneratePostPolicy", _m_GeneratePostPolicy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ListMultipartUploads", _m_ListMultipartUploads);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitiateMultipartUpload", _m_InitiateMultipartUpload);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AbortMultipartUpload", _m_AbortMultipartUpload);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UploadPart", _m_UploadPart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginUploadPart", _m_BeginUploadPart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndUploadPart", _m_EndUploadPart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UploadPartCopy", _m_UploadPartCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginUploadPartCopy", _m_BeginUploadPartCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndUploadPartCopy", _m_EndUploadPartCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ListParts", _m_ListParts);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CompleteMultipartUpload", _m_CompleteMultipartUpload);
			
			
			// Closes the method registration opened above. The null arguments supply no indexer,
			// base-type or array hooks, so Lua code sees this type only through the methods
			// registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// Makes __CreateInstance run when Lua calls the class itself, as in
			// CS.Aliyun.OSS.OssClient(endpoint, id, secret). That call puts the class table in the
			// first stack slot, which is why the constructor reads its arguments starting from
			// index 2.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // No static fields or functions are added between the two class calls, so the class
            // table offers Lua the constructor and nothing else from OssClient.
            Utils.EndClassRegister(type, L, translator);
        }
        
		
		/// <summary>
		/// Builds a new OssClient from Lua arguments. The attribute marks the static method as a
		/// native callback, which AOT platforms such as IL2CPP need before the Lua C library can
		/// call managed code. The branches test the stack top first and then each slot's type, and
		/// the first branch whose tests all pass picks the constructor. Order matters wherever two
		/// overloads take the same number of values. When no branch matches, control leaves the try
		/// block and reaches the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Three arguments after the class table make a stack top of 4. Worked case:
                // OssClient("ep", "id", "secret") puts the class at 1 and the strings at 2, 3 and
                // 4, every test passes, and this overload runs. A Lua number in any of these slots
                // fails the LUA_TSTRING test even though lua_tostring could convert it. No other
                // branch with top 4 accepts a number in slot 2, so such a call ends in the
                // invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
                {
                    // For a nil slot, lua_tostring returns null, as lua_tolstring does in the Lua
                    // C API. A nil accepted by the test above therefore reaches the OssClient
                    // constructor as a null string.
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // This branch and the next both take a stack top of 5. Because nil passes the
                // string test, OssClient(ep, id, secret, nil) lands here with a null security
                // token and never reaches the ClientConfiguration overload. That overload runs
                // only when slot 5 holds something that is neither a string nor nil but is
                // assignable to ClientConfiguration.
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && (LuaAPI.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 5)))
                {
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    string _securityToken = LuaAPI.lua_tostring(L, 5);
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _securityToken);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // Reached with top 5 only after slot 5 failed the string-or-nil test just above.
                // GetObject then converts that slot to a ClientConfiguration, and the cast throws
                // into the catch if the conversion yields some other type.
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 5))
                {
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 5, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // The only top-6 form with a string endpoint: endpoint, key id, secret and token,
                // each a string or nil, then a configuration. If slot 6 is not assignable to
                // ClientConfiguration, the Uri forms are tried next, and then the
                // invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && (LuaAPI.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 5)) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 6))
                {
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    string _securityToken = LuaAPI.lua_tostring(L, 5);
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 6, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _securityToken, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // Takes a credentials provider object in slot 3 instead of separate key strings,
                // with the endpoint string alone before it, which gives a stack top of 3.
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<Aliyun.OSS.Common.Authentication.ICredentialsProvider>(L, 3))
                {
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    Aliyun.OSS.Common.Authentication.ICredentialsProvider _credentialsProvider = (Aliyun.OSS.Common.Authentication.ICredentialsProvider)translator.GetObject(L, 3, typeof(Aliyun.OSS.Common.Authentication.ICredentialsProvider));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _credentialsProvider);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // Shares top 4 with the first branch, which is tested earlier and accepts strings
                // or nils in slots 2 to 4. This one is reached only when slot 3 holds something
                // else, and it is taken when that value is a provider and slot 4 is a
                // configuration.
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<Aliyun.OSS.Common.Authentication.ICredentialsProvider>(L, 3) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 4))
                {
                    string _endpoint = LuaAPI.lua_tostring(L, 2);
                    Aliyun.OSS.Common.Authentication.ICredentialsProvider _credentialsProvider = (Aliyun.OSS.Common.Authentication.ICredentialsProvider)translator.GetObject(L, 3, typeof(Aliyun.OSS.Common.Authentication.ICredentialsProvider));
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 4, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _credentialsProvider, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // The System.Uri forms mirror the string-endpoint forms above in the same order.
                // They are reached only when slot 2 is neither a string nor nil, because every
                // string-endpoint branch is tested first. A Uri built in Lua with
                // CS.System.Uri(text) is userdata, fails the LUA_TSTRING test and arrives here.
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<System.Uri>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
                {
                    // GetObject converts slot 2 to a Uri, and the explicit cast throws into the
                    // catch if the conversion yields some other type.
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && translator.Assignable<System.Uri>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && (LuaAPI.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 5)))
                {
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    string _securityToken = LuaAPI.lua_tostring(L, 5);
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _securityToken);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // As with the string endpoint, a nil in slot 5 is taken by the token branch just
                // above. This configuration branch therefore needs a value in slot 5 that is
                // neither a string nor nil.
                if(LuaAPI.lua_gettop(L) == 5 && translator.Assignable<System.Uri>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 5))
                {
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 5, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // Six values with a Uri endpoint: the token in slot 5 must be a string or nil, and
                // slot 6 must be assignable to ClientConfiguration.
                if(LuaAPI.lua_gettop(L) == 6 && translator.Assignable<System.Uri>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && (LuaAPI.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 5)) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 6))
                {
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    string _accessKeyId = LuaAPI.lua_tostring(L, 3);
                    string _accessKeySecret = LuaAPI.lua_tostring(L, 4);
                    string _securityToken = LuaAPI.lua_tostring(L, 5);
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 6, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _accessKeyId, _accessKeySecret, _securityToken, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                // The last two forms pair a Uri endpoint with a credentials provider, with an
                // optional configuration in slot 4. If neither matches, no constructor has run.
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<System.Uri>(L, 2) && translator.Assignable<Aliyun.OSS.Common.Authentication.ICredentialsProvider>(L, 3))
                {
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    Aliyun.OSS.Common.Authentication.ICredentialsProvider _credentialsProvider = (Aliyun.OSS.Common.Authentication.ICredentialsProvider)translator.GetObject(L, 3, typeof(Aliyun.OSS.Common.Authentication.ICredentialsProvider));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _credentialsProvider);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<System.Uri>(L, 2) && translator.Assignable<Aliyun.OSS.Common.Authentication.ICredentialsProvider>(L, 3) && translator.Assignable<Aliyun.OSS.Common.ClientConfiguration>(L, 4))
                {
                    System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    Aliyun.OSS.Common.Authentication.ICredentialsProvider _credentialsProvider = (Aliyun.OSS.Common.Authentication.ICredentialsProvider)translator.GetObject(L, 3, typeof(Aliyun.OSS.Common.Authentication.ICredentialsProvider));
                    Aliyun.OSS.Common.ClientConfiguration _conf = (Aliyun.OSS.Common.ClientConfiguration)translator.GetObject(L, 4, typeof(Aliyun.OSS.Common.ClientConfiguration));
                    
                    Aliyun.OSS.OssClient gen_ret = new Aliyun.OSS.OssClient(_endpoint, _credentialsProvider, _conf);
				    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Catches anything thrown by the conversions or by the OssClient constructor and
                // raises it as a Lua error. The message is the fixed prefix followed by the
                // exception's ToString, which in .NET includes the exception type, the message and
                // the stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when every branch failed its count or type tests, so no constructor
            // ran. The message names the type but not which argument was wrong, so a Lua caller
            // has to check the values against the forms above.
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient constructor!");
            
        }
        
		
        
        
        
        
        
        /// <summary>
        /// Called from Lua as client:SwitchCredentials(creds). Slot 1 is the client, taken with
        /// FastGetCSObj, and slot 2 is converted to ICredentials. The stack top is never examined,
        /// so extra arguments are ignored. The return of 0 tells Lua that the call produced no
        /// values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SwitchCredentials(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Calling with a dot instead of a colon shifts the first argument into slot 1. If
                // slot 1 then holds something other than an OssClient, the cast or the call
                // throws, and the catch reports it as a Lua error.
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.Common.Authentication.ICredentials _credentials = (Aliyun.OSS.Common.Authentication.ICredentials)translator.GetObject(L, 2, typeof(Aliyun.OSS.Common.Authentication.ICredentials));
                gen_to_be_invoked.SwitchCredentials( _credentials );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Changes the endpoint of an existing client, with no string form: slot 2 is always
        /// converted as a System.Uri. Lua holds a reference to the same C# client, so later calls
        /// through that Lua value use the endpoint set here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetEndpoint(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.Uri _endpoint = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                gen_to_be_invoked.SetEndpoint( _endpoint );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes the bucket name from slot 2 and pushes the Bucket that CreateBucket returns,
        /// giving Lua one result. The name is read with lua_tostring and no type test, so a Lua
        /// number such as 42 arrives as the string "42" and a nil arrives as null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateBucket(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                
                    Aliyun.OSS.Bucket gen_ret = gen_to_be_invoked.CreateBucket( _bucketName );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Uses the translator only once, so it looks it up inline instead of keeping a local.
        /// Nothing is pushed and 0 is returned, so a deletion that succeeds gives the Lua caller no
        /// values, and only the catch can report a failure.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteBucket(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                gen_to_be_invoked.DeleteBucket( _bucketName );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Picks between two overloads by stack top. client:ListBuckets() leaves only the client on
        /// the stack, top 1, and returns the bucket sequence. client:ListBuckets(req) has top 2 and
        /// returns a ListBucketsResult. Any other count, or a second value not assignable to
        /// ListBucketsRequest, falls through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ListBuckets(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                // lua_gettop counts the client too, so a top of 1 means Lua passed nothing after
                // the colon.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                        System.Collections.Generic.IEnumerable<Aliyun.OSS.Bucket> gen_ret = gen_to_be_invoked.ListBuckets(  );
                        // The declared result is only the IEnumerable interface, so PushAny
                        // chooses how to push it from the runtime type. The second branch has a
                        // concrete result type and uses Push.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.ListBucketsRequest>(L, 2))
                {
                    Aliyun.OSS.ListBucketsRequest _request = (Aliyun.OSS.ListBucketsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.ListBucketsRequest));
                    
                        Aliyun.OSS.ListBucketsResult gen_ret = gen_to_be_invoked.ListBuckets( _request );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached without calling ListBuckets at all, for example with two extra arguments or
            // a plain string in slot 2.
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.ListBuckets!");
            
        }
        
        /// <summary>
        /// Two forms: a SetBucketAclRequest alone with top 2, or a bucket name plus a
        /// CannedAccessControlList with top 3. Both return 0 values, and any other shape raises the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketAcl(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.SetBucketAclRequest>(L, 2))
                {
                    Aliyun.OSS.SetBucketAclRequest _request = (Aliyun.OSS.SetBucketAclRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketAclRequest));
                    
                    gen_to_be_invoked.SetBucketAcl( _request );
                    
                    
                    
                    return 0;
                }
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<Aliyun.OSS.CannedAccessControlList>(L, 3))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    // The ACL is fetched with the generic Get into an out variable, as the
                    // generated code does for value types such as this enum, instead of the
                    // GetObject-and-cast path used for reference types.
                    Aliyun.OSS.CannedAccessControlList _acl;translator.Get(L, 3, out _acl);
                    
                    gen_to_be_invoked.SetBucketAcl( _bucketName, _acl );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.SetBucketAcl!");
            
        }
        
        /// <summary>
        /// Reads the bucket name from slot 2 and returns the AccessControlList as one Lua value. If
        /// slot 2 is nil or absent, GetBucketAcl receives null, because lua_tostring yields null
        /// for any non-string, non-number slot.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketAcl(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                
                    Aliyun.OSS.AccessControlList gen_ret = gen_to_be_invoked.GetBucketAcl( _bucketName );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards a SetBucketCorsRequest from slot 2 and returns nothing. The CORS rules travel
        /// entirely inside the request object, so Lua builds or obtains that object before calling.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketCors(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.SetBucketCorsRequest _request = (Aliyun.OSS.SetBucketCorsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketCorsRequest));
                gen_to_be_invoked.SetBucketCors( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Returns the rule list through PushAny because its declared type is the IList interface;
        /// the runtime type decides how it is pushed. Exactly one value is left for Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketCors(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    System.Collections.Generic.IList<Aliyun.OSS.CORSRule> gen_ret = gen_to_be_invoked.GetBucketCors( _bucket );
                    translator.PushAny(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Removes the bucket's CORS settings by the name in slot 2. It leaves no values on the
        /// stack, so Lua sees success only as the absence of an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteBucketCors(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                gen_to_be_invoked.DeleteBucketCors( _bucketName );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Follows the same set-by-request pattern as the CORS setter: the whole configuration
        /// travels in a SetBucketLoggingRequest read from slot 2, and no result is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketLogging(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.SetBucketLoggingRequest _request = (Aliyun.OSS.SetBucketLoggingRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketLoggingRequest));
                gen_to_be_invoked.SetBucketLogging( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads the bucket from slot 2 and pushes the BucketLoggingResult. The stack top is not
        /// checked, so client:GetBucketLogging(b, extra) behaves exactly like the call without
        /// extra.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketLogging(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    Aliyun.OSS.BucketLoggingResult gen_ret = gen_to_be_invoked.GetBucketLogging( _bucket );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Slot 2 names the bucket and nothing is pushed, so on success the Lua call evaluates to
        /// no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteBucketLogging(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                gen_to_be_invoked.DeleteBucketLogging( _bucket );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes a complete SetBucketWebsiteRequest from slot 2. No bucket-name form is exposed
        /// here, so the bucket has to be named inside the request object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketWebsite(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.SetBucketWebsiteRequest _request = (Aliyun.OSS.SetBucketWebsiteRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketWebsiteRequest));
                gen_to_be_invoked.SetBucketWebsite( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads the bucket name from slot 2 and pushes the BucketWebsiteResult as a single value,
        /// with the same null-on-nil behavior as the other string readers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketWebsite(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    Aliyun.OSS.BucketWebsiteResult gen_ret = gen_to_be_invoked.GetBucketWebsite( _bucket );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Removes the bucket's website configuration named by slot 2 and returns 0, so no value
        /// comes back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteBucketWebsite(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                gen_to_be_invoked.DeleteBucketWebsite( _bucket );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Applies a SetBucketRefererRequest from slot 2 and returns nothing. As with the other
        /// setters, the configuration lives entirely in the request.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketReferer(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.SetBucketRefererRequest _request = (Aliyun.OSS.SetBucketRefererRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketRefererRequest));
                gen_to_be_invoked.SetBucketReferer( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Pushes the RefererConfiguration for the bucket in slot 2. The concrete result type means
        /// Push is used rather than PushAny.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketReferer(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    Aliyun.OSS.RefererConfiguration gen_ret = gen_to_be_invoked.GetBucketReferer( _bucket );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Applies a SetBucketLifecycleRequest from slot 2 and returns no values. There is no
        /// lifecycle delete callback here, so removing rules goes through this setter or other
        /// code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBucketLifecycle(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.SetBucketLifecycleRequest _request = (Aliyun.OSS.SetBucketLifecycleRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetBucketLifecycleRequest));
                gen_to_be_invoked.SetBucketLifecycle( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Like the CORS getter, it returns an IList of rules and pushes it with PushAny because
        /// the declared type is an interface.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBucketLifecycle(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    System.Collections.Generic.IList<Aliyun.OSS.LifecycleRule> gen_ret = gen_to_be_invoked.GetBucketLifecycle( _bucket );
                    translator.PushAny(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Pushes a native Lua boolean with lua_pushboolean, so Lua can test the result directly in
        /// an if statement. Only exceptions thrown by DoesBucketExist become Lua errors, not a
        /// false result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DoesBucketExist(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucket = LuaAPI.lua_tostring(L, 2);
                
                    bool gen_ret = gen_to_be_invoked.DoesBucketExist( _bucket );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Three forms chosen by stack top and slot types: a bucket name with top 2 (string or
        /// nil), a ListObjectsRequest with top 2, and a bucket name plus prefix with top 3. The
        /// string test runs first, so client:ListObjects(nil) calls the bucket-name overload with
        /// null and never the request overload.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ListObjects(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    
                        Aliyun.OSS.ObjectListing gen_ret = gen_to_be_invoked.ListObjects( _bucketName );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 2 only when slot 2 is neither a string nor nil, which is how a
                // request object reaches this overload.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.ListObjectsRequest>(L, 2))
                {
                    Aliyun.OSS.ListObjectsRequest _request = (Aliyun.OSS.ListObjectsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.ListObjectsRequest));
                    
                        Aliyun.OSS.ObjectListing gen_ret = gen_to_be_invoked.ListObjects( _request );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Both slots must be a string or nil. A numeric prefix such as 7 fails the
                // LUA_TSTRING test and ends in the invalid-arguments error, so Lua has to pass
                // tostring(7).
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _prefix = LuaAPI.lua_tostring(L, 3);
                    
                        Aliyun.OSS.ObjectListing gen_ret = gen_to_be_invoked.ListObjects( _bucketName, _prefix );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.ListObjects!");
            
        }
        
        /// <summary>
        /// Starts an asynchronous listing and pushes the IAsyncResult. The ObjectListing is
        /// obtained later by passing that value to client:EndListObjects. Callback and state always
        /// fill the last two slots, so the callback is in slot 3 for the bucket and request forms
        /// and in slot 4 for the bucket-plus-prefix form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginListObjects(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<System.AsyncCallback>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    string _bucket = LuaAPI.lua_tostring(L, 2);
                    // GetDelegate turns the Lua value in this slot into an AsyncCallback, which
                    // lets a Lua function act as the completion callback. In .NET that callback
                    // receives the IAsyncResult, which Lua can hand to EndListObjects.
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                    // The state slot is read as a plain object and passed through to
                    // BeginListObjects without any conversion to a narrower type.
                    object _state = (object)translator.GetObject(L, 4, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginListObjects( _bucket, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 4 only when slot 2 failed the string-or-nil test of the bucket
                // form above.
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<Aliyun.OSS.ListObjectsRequest>(L, 2) && translator.Assignable<System.AsyncCallback>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    Aliyun.OSS.ListObjectsRequest _request = (Aliyun.OSS.ListObjectsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.ListObjectsRequest));
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                    object _state = (object)translator.GetObject(L, 4, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginListObjects( _request, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The only top-5 form: bucket and prefix strings followed by the callback in slot
                // 4 and the state in slot 5.
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.AsyncCallback>(L, 4) && translator.Assignable<object>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _prefix = LuaAPI.lua_tostring(L, 3);
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 4);
                    object _state = (object)translator.GetObject(L, 5, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginListObjects( _bucketName, _prefix, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.BeginListObjects!");
            
        }
        
        /// <summary>
        /// Completes a listing started by BeginListObjects. Slot 2 must hold the IAsyncResult that
        /// call returned, and one ObjectListing value comes back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndListObjects(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.ObjectListing gen_ret = gen_to_be_invoked.EndListObjects( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Six forms tried in order. Top 3 takes a Uri plus content, either a string or a Stream.
        /// Top 4 takes bucket and key plus a Stream or a file-name string. Top 5 repeats the top-4
        /// pair with an ObjectMetadata appended. At top 3 the string content is tested first; at
        /// tops 4 and 5 the Stream is tested first. Every form pushes the PutObjectResult as one
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PutObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                // Slot 2 here is tested as a System.Uri object, not as a bucket-name string. A Lua
                // string in slot 3 picks this branch, and a Stream picks the next one.
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<System.Uri>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)))
                {
                    System.Uri _bucket = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    string _content = LuaAPI.lua_tostring(L, 3);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucket, _content );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<System.Uri>(L, 2) && translator.Assignable<System.IO.Stream>(L, 3))
                {
                    System.Uri _bucket = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 3, typeof(System.IO.Stream));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucket, _content );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A Stream in slot 4 is tested before a string, so this is the top-4 form used
                // when the content comes from a C# Stream held in Lua.
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucketName, _key, _content );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A string in slot 4 is passed as _filename, not as object content.
                // PutObject(bucket, key, "hello") therefore calls the file-name overload, so
                // uploading literal text through bucket and key needs a Stream.
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucketName, _key, _filename );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With metadata appended, the same Stream-then-file-name order holds, and slot 5
                // must be assignable to ObjectMetadata in both forms.
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucketName, _key, _content, _metadata );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutObject( _bucketName, _key, _filename, _metadata );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is outside 3 to 5, or when the slot types match no form, such
            // as a Uri in slot 2 with four values.
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.PutObject!");
            
        }
        
        /// <summary>
        /// The asynchronous counterpart of the bucket-and-key PutObject forms; no Uri form exists
        /// here. Callback and state occupy the last two slots, so top 6 means no metadata and top 7
        /// means metadata in slot 5. The pushed IAsyncResult is what client:EndPutObject expects in
        /// its slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginPutObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<System.AsyncCallback>(L, 5) && translator.Assignable<object>(L, 6))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 5);
                    object _state = (object)translator.GetObject(L, 6, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginPutObject( _bucketName, _key, _content, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shares top 6 with the Stream form above. It is reached when slot 4 is a string
                // or nil, which is then passed as the file name.
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<System.AsyncCallback>(L, 5) && translator.Assignable<object>(L, 6))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 5);
                    object _state = (object)translator.GetObject(L, 6, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginPutObject( _bucketName, _key, _filename, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With seven values, the metadata sits in slot 5, which moves the callback to slot
                // 6 and the state to slot 7. Every index after slot 4 in this branch is one higher
                // than in the top-6 forms.
                if(LuaAPI.lua_gettop(L) == 7 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && translator.Assignable<System.AsyncCallback>(L, 6) && translator.Assignable<object>(L, 7))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 6);
                    object _state = (object)translator.GetObject(L, 7, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginPutObject( _bucketName, _key, _content, _metadata, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The file-name variant of the seven-value form, tried only after slot 4 failed
                // the Stream test.
                if(LuaAPI.lua_gettop(L) == 7 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && translator.Assignable<System.AsyncCallback>(L, 6) && translator.Assignable<object>(L, 7))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 6);
                    object _state = (object)translator.GetObject(L, 7, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginPutObject( _bucketName, _key, _filename, _metadata, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.BeginPutObject!");
            
        }
        
        /// <summary>
        /// Turns the IAsyncResult from BeginPutObject, read from slot 2, into the PutObjectResult
        /// and pushes it. Nothing here checks which Begin call produced the value; any exception
        /// EndPutObject throws becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndPutObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.EndPutObject( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Four forms in this order: file name with part size (top 6), file name without it (top
        /// 5), Stream with part size (top 6), Stream without it (top 5). Worked case: a top-6 call
        /// with a Stream in slot 4 fails the string test in the first branch, skips the second on
        /// count and matches the third.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PutBigObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && translator.Assignable<System.Nullable<long>>(L, 6))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    // The part size is a nullable long, a value type, so it is read with Get into
                    // an out variable. The five-value forms leave it out and call the overload
                    // without a part size.
                    System.Nullable<long> _partSize;translator.Get(L, 6, out _partSize);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutBigObject( _bucketName, _key, _filename, _metadata, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutBigObject( _bucketName, _key, _filename, _metadata );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 6 only when slot 4 is not a string or nil, which is how Stream
                // content gets past the file-name branch tested first.
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && translator.Assignable<System.Nullable<long>>(L, 6))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    System.Nullable<long> _partSize;translator.Get(L, 6, out _partSize);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutBigObject( _bucketName, _key, _content, _metadata, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.PutBigObject( _bucketName, _key, _content, _metadata );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.PutBigObject!");
            
        }
        
        /// <summary>
        /// Mirrors PutBigObject's four forms with a checkpoint directory inserted in slot 6, which
        /// moves the part size to slot 7. The order is file name with and without part size, then
        /// Stream with and without. The directory must be a string or nil and is read with
        /// lua_tostring like the other names.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumableUploadObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 7 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && (LuaAPI.lua_isnil(L, 6) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 6)) && translator.Assignable<System.Nullable<long>>(L, 7))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    // A nil directory passes the test above and reaches ResumableUploadObject as
                    // null, because lua_tostring returns null for nil.
                    string _checkpointDir = LuaAPI.lua_tostring(L, 6);
                    System.Nullable<long> _partSize;translator.Get(L, 7, out _partSize);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.ResumableUploadObject( _bucketName, _key, _filename, _metadata, _checkpointDir, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && (LuaAPI.lua_isnil(L, 6) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 6)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    string _filename = LuaAPI.lua_tostring(L, 4);
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    string _checkpointDir = LuaAPI.lua_tostring(L, 6);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.ResumableUploadObject( _bucketName, _key, _filename, _metadata, _checkpointDir );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Tried only after both file-name forms fail, so slot 4 here is content that is
                // neither a string nor nil.
                if(LuaAPI.lua_gettop(L) == 7 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && (LuaAPI.lua_isnil(L, 6) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 6)) && translator.Assignable<System.Nullable<long>>(L, 7))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    string _checkpointDir = LuaAPI.lua_tostring(L, 6);
                    System.Nullable<long> _partSize;translator.Get(L, 7, out _partSize);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.ResumableUploadObject( _bucketName, _key, _content, _metadata, _checkpointDir, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 6 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.IO.Stream>(L, 4) && translator.Assignable<Aliyun.OSS.ObjectMetadata>(L, 5) && (LuaAPI.lua_isnil(L, 6) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 6)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.IO.Stream _content = (System.IO.Stream)translator.GetObject(L, 4, typeof(System.IO.Stream));
                    Aliyun.OSS.ObjectMetadata _metadata = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 5, typeof(Aliyun.OSS.ObjectMetadata));
                    string _checkpointDir = LuaAPI.lua_tostring(L, 6);
                    
                        Aliyun.OSS.PutObjectResult gen_ret = gen_to_be_invoked.ResumableUploadObject( _bucketName, _key, _content, _metadata, _checkpointDir );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.ResumableUploadObject!");
            
        }
        
        /// <summary>
        /// Takes a single AppendObjectRequest from slot 2, with no count or type check, and pushes
        /// the AppendObjectResult. The position and content for the append are carried inside the
        /// request.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AppendObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.AppendObjectRequest _request = (Aliyun.OSS.AppendObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.AppendObjectRequest));
                
                    Aliyun.OSS.AppendObjectResult gen_ret = gen_to_be_invoked.AppendObject( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Unlike the overloaded Begin callbacks, this one reads the request, callback and state
        /// from fixed slots 2, 3 and 4 without testing the stack top. A call with fewer values
        /// still reads those slots, which are then empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginAppendObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.AppendObjectRequest _request = (Aliyun.OSS.AppendObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.AppendObjectRequest));
                System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                object _state = (object)translator.GetObject(L, 4, typeof(object));
                
                    System.IAsyncResult gen_ret = gen_to_be_invoked.BeginAppendObject( _request, _callback, _state );
                    translator.PushAny(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Completes a BeginAppendObject call from the IAsyncResult in slot 2 and pushes the
        /// AppendObjectResult as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndAppendObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.AppendObjectResult gen_ret = gen_to_be_invoked.EndAppendObject( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Four forms. At top 2, slot 2 holds either a System.Uri or a GetObjectRequest, tested in
        /// that order. At top 3, the slots hold bucket and key strings, or a request plus an output
        /// Stream. The last form pushes ObjectMetadata instead of an OssObject, with the Stream in
        /// slot 3 passed as _output.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<System.Uri>(L, 2))
                {
                    System.Uri _signedStreamUrl = (System.Uri)translator.GetObject(L, 2, typeof(System.Uri));
                    
                        Aliyun.OSS.OssObject gen_ret = gen_to_be_invoked.GetObject( _signedStreamUrl );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 2 only when slot 2 is not assignable to Uri. A bucket-name
                // string alone does not match either top-2 form.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.GetObjectRequest>(L, 2))
                {
                    Aliyun.OSS.GetObjectRequest _request = (Aliyun.OSS.GetObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.GetObjectRequest));
                    
                        Aliyun.OSS.OssObject gen_ret = gen_to_be_invoked.GetObject( _request );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    
                        Aliyun.OSS.OssObject gen_ret = gen_to_be_invoked.GetObject( _bucketName, _key );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 3 only when slot 2 is not a string or nil, because the
                // bucket-and-key form just above is tested first.
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<Aliyun.OSS.GetObjectRequest>(L, 2) && translator.Assignable<System.IO.Stream>(L, 3))
                {
                    Aliyun.OSS.GetObjectRequest _request = (Aliyun.OSS.GetObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.GetObjectRequest));
                    System.IO.Stream _output = (System.IO.Stream)translator.GetObject(L, 3, typeof(System.IO.Stream));
                    
                        Aliyun.OSS.ObjectMetadata gen_ret = gen_to_be_invoked.GetObject( _request, _output );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.GetObject!");
            
        }
        
        /// <summary>
        /// Two forms: a request with callback and state (top 4), or bucket and key with callback
        /// and state (top 5). With top 4, slot 2 must be assignable to GetObjectRequest, because
        /// there is no top-4 string form to fall back on.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginGetObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<Aliyun.OSS.GetObjectRequest>(L, 2) && translator.Assignable<System.AsyncCallback>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    Aliyun.OSS.GetObjectRequest _request = (Aliyun.OSS.GetObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.GetObjectRequest));
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                    object _state = (object)translator.GetObject(L, 4, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginGetObject( _request, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.AsyncCallback>(L, 4) && translator.Assignable<object>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 4);
                    object _state = (object)translator.GetObject(L, 5, typeof(object));
                    
                        System.IAsyncResult gen_ret = gen_to_be_invoked.BeginGetObject( _bucketName, _key, _callback, _state );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.BeginGetObject!");
            
        }
        
        /// <summary>
        /// Completes a BeginGetObject call from the IAsyncResult in slot 2 and pushes the resulting
        /// OssObject.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndGetObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.OssObject gen_ret = gen_to_be_invoked.EndGetObject( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads bucket and key from slots 2 and 3 and pushes the ObjectMetadata. A nil or missing
        /// key reaches GetObjectMetadata as null, since neither slot is type-tested.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetObjectMetadata(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                string _key = LuaAPI.lua_tostring(L, 3);
                
                    Aliyun.OSS.ObjectMetadata gen_ret = gen_to_be_invoked.GetObjectMetadata( _bucketName, _key );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Deletes a single object by bucket and key and pushes nothing, so on success the delete
        /// gives Lua no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteObject(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                string _key = LuaAPI.lua_tostring(L, 3);
                gen_to_be_invoked.DeleteObject( _bucketName, _key );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The batch form: every key to remove travels inside the DeleteObjectsRequest in slot 2,
        /// and the DeleteObjectsResult is pushed for Lua to inspect.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeleteObjects(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.DeleteObjectsRequest _request = (Aliyun.OSS.DeleteObjectsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.DeleteObjectsRequest));
                
                    Aliyun.OSS.DeleteObjectsResult gen_ret = gen_to_be_invoked.DeleteObjects( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Copies according to a CopyObjectRequest in slot 2 and pushes the CopyObjectResult. The
        /// source and target are described inside the request.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CopyObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                
                    Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.CopyObject( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads the request, callback and state from fixed slots 2 to 4, with no stack-top check.
        /// The IAsyncResult pushed here is completed through EndCopyResult, the registered name of
        /// the matching end call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginCopyObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                object _state = (object)translator.GetObject(L, 4, typeof(object));
                
                    System.IAsyncResult gen_ret = gen_to_be_invoked.BeginCopyObject( _request, _callback, _state );
				    translator.PushAny(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes the IAsyncResult from BeginCopyObject in slot 2 and pushes the CopyObjectResult,
        /// the same type the synchronous CopyObject returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndCopyResult(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.EndCopyResult( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The form with a part size in slot 3 (top 3) is tested before the form with only the
        /// CopyObjectRequest (top 2). Any other count falls through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CopyBigObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<Aliyun.OSS.CopyObjectRequest>(L, 2) && translator.Assignable<System.Nullable<long>>(L, 3))
                {
                    Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                    System.Nullable<long> _partSize;translator.Get(L, 3, out _partSize);
                    
                        Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.CopyBigObject( _request, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.CopyObjectRequest>(L, 2))
                {
                    Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                    
                        Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.CopyBigObject( _request );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.CopyBigObject!");
            
        }
        
        /// <summary>
        /// Both forms put the CopyObjectRequest in slot 2 and the checkpoint directory in slot 3;
        /// top 4 adds a part size in slot 4. A numeric directory name fails the string test and
        /// ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumableCopyObject(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<Aliyun.OSS.CopyObjectRequest>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.Nullable<long>>(L, 4))
                {
                    Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                    string _checkpointDir = LuaAPI.lua_tostring(L, 3);
                    System.Nullable<long> _partSize;translator.Get(L, 4, out _partSize);
                    
                        Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.ResumableCopyObject( _request, _checkpointDir, _partSize );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<Aliyun.OSS.CopyObjectRequest>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)))
                {
                    Aliyun.OSS.CopyObjectRequest _request = (Aliyun.OSS.CopyObjectRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CopyObjectRequest));
                    string _checkpointDir = LuaAPI.lua_tostring(L, 3);
                    
                        Aliyun.OSS.CopyObjectResult gen_ret = gen_to_be_invoked.ResumableCopyObject( _request, _checkpointDir );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.ResumableCopyObject!");
            
        }
        
        /// <summary>
        /// Reads bucket, key and the new ObjectMetadata from fixed slots 2, 3 and 4 and returns no
        /// values. The order of the slots must match the C# parameters exactly, because nothing
        /// checks the types.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ModifyObjectMeta(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                string _key = LuaAPI.lua_tostring(L, 3);
                Aliyun.OSS.ObjectMetadata _newObjectMeta = (Aliyun.OSS.ObjectMetadata)translator.GetObject(L, 4, typeof(Aliyun.OSS.ObjectMetadata));
                gen_to_be_invoked.ModifyObjectMeta( _bucketName, _key, _newObjectMeta );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Pushes the existence test as a native Lua boolean. As with DoesBucketExist, an exception
        /// inside the call raises a Lua error instead of returning false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DoesObjectExist(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                string _key = LuaAPI.lua_tostring(L, 3);
                
                    bool gen_ret = gen_to_be_invoked.DoesObjectExist( _bucketName, _key );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The request form has top 2 and the bucket-key-ACL form has top 4; there is no top-3
        /// form. Leaving out the key in the string form therefore raises the invalid-arguments
        /// error rather than applying an ACL to anything.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetObjectAcl(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.SetObjectAclRequest>(L, 2))
                {
                    Aliyun.OSS.SetObjectAclRequest _request = (Aliyun.OSS.SetObjectAclRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.SetObjectAclRequest));
                    
                    gen_to_be_invoked.SetObjectAcl( _request );
                    
                    
                    
                    return 0;
                }
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<Aliyun.OSS.CannedAccessControlList>(L, 4))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    // The ACL enum is read with Get into an out variable, as in SetBucketAcl.
                    Aliyun.OSS.CannedAccessControlList _acl;translator.Get(L, 4, out _acl);
                    
                    gen_to_be_invoked.SetObjectAcl( _bucketName, _key, _acl );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.SetObjectAcl!");
            
        }
        
        /// <summary>
        /// Reads bucket and key from slots 2 and 3 and pushes the object's AccessControlList as one
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetObjectAcl(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                string _bucketName = LuaAPI.lua_tostring(L, 2);
                string _key = LuaAPI.lua_tostring(L, 3);
                
                    Aliyun.OSS.AccessControlList gen_ret = gen_to_be_invoked.GetObjectAcl( _bucketName, _key );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Five forms: a request (top 2); bucket and key (top 3); bucket and key with either an
        /// expiration DateTime or a SignHttpMethod (top 4, DateTime tested first); and bucket and
        /// key with both (top 5). At top 5 the expiration must come before the method, because slot
        /// 4 is tested only for DateTime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GeneratePresignedUri(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
            
            
                
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<Aliyun.OSS.GeneratePresignedUriRequest>(L, 2))
                {
                    Aliyun.OSS.GeneratePresignedUriRequest _request = (Aliyun.OSS.GeneratePresignedUriRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.GeneratePresignedUriRequest));
                    
                        System.Uri gen_ret = gen_to_be_invoked.GeneratePresignedUri( _request );
				        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    
                        System.Uri gen_ret = gen_to_be_invoked.GeneratePresignedUri( _bucketName, _key );
				        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.DateTime>(L, 4))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    // DateTime is a value type, so it is fetched with Get into an out variable
                    // rather than with GetObject and a cast.
                    System.DateTime _expiration;translator.Get(L, 4, out _expiration);
                    
                        System.Uri gen_ret = gen_to_be_invoked.GeneratePresignedUri( _bucketName, _key, _expiration );
				        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached with top 4 only when slot 4 is not assignable to DateTime. The method
                // enum is then read with Get in the same way.
                if(LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<Aliyun.OSS.SignHttpMethod>(L, 4))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    Aliyun.OSS.SignHttpMethod _method;translator.Get(L, 4, out _method);
                    
                        System.Uri gen_ret = gen_to_be_invoked.GeneratePresignedUri( _bucketName, _key, _method );
				        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<System.DateTime>(L, 4) && translator.Assignable<Aliyun.OSS.SignHttpMethod>(L, 5))
                {
                    string _bucketName = LuaAPI.lua_tostring(L, 2);
                    string _key = LuaAPI.lua_tostring(L, 3);
                    System.DateTime _expiration;translator.Get(L, 4, out _expiration);
                    Aliyun.OSS.SignHttpMethod _method;translator.Get(L, 5, out _method);
                    
                        System.Uri gen_ret = gen_to_be_invoked.GeneratePresignedUri( _bucketName, _key, _expiration, _method );
				        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Aliyun.OSS.OssClient.GeneratePresignedUri!");
            
        }
        
        /// <summary>
        /// Uses fixed slots: the expiration DateTime in slot 2 and PolicyConditions in slot 3. The
        /// policy comes back as a C# string and is pushed with lua_pushstring, so Lua receives a
        /// native string rather than a wrapped object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GeneratePostPolicy(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.DateTime _expiration;translator.Get(L, 2, out _expiration);
                Aliyun.OSS.PolicyConditions _conds = (Aliyun.OSS.PolicyConditions)translator.GetObject(L, 3, typeof(Aliyun.OSS.PolicyConditions));
                
                    string gen_ret = gen_to_be_invoked.GeneratePostPolicy( _expiration, _conds );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards a ListMultipartUploadsRequest from slot 2 and pushes the
        /// MultipartUploadListing. Any paging settings travel inside the request.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ListMultipartUploads(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.ListMultipartUploadsRequest _request = (Aliyun.OSS.ListMultipartUploadsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.ListMultipartUploadsRequest));
                
                    Aliyun.OSS.MultipartUploadListing gen_ret = gen_to_be_invoked.ListMultipartUploads( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Nothing in these callbacks links an initiate call to later part uploads. Lua must carry
        /// whatever identifies the upload from the result pushed here into the requests it builds
        /// for UploadPart, ListParts, CompleteMultipartUpload or AbortMultipartUpload, and none of
        /// these callbacks enforces their order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitiateMultipartUpload(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.InitiateMultipartUploadRequest _request = (Aliyun.OSS.InitiateMultipartUploadRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.InitiateMultipartUploadRequest));
                
                    Aliyun.OSS.InitiateMultipartUploadResult gen_ret = gen_to_be_invoked.InitiateMultipartUpload( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads the AbortMultipartUploadRequest from slot 2 and returns no values, so success is
        /// silent on the Lua side.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AbortMultipartUpload(RealStatePtr L)
        {
            
            try {
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                Aliyun.OSS.AbortMultipartUploadRequest _request = (Aliyun.OSS.AbortMultipartUploadRequest)ObjectTranslatorPool.Instance.Find(L).GetObject(L, 2, typeof(Aliyun.OSS.AbortMultipartUploadRequest));
                gen_to_be_invoked.AbortMultipartUpload( _request );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Uploads one part described by the UploadPartRequest in slot 2 and pushes the
        /// UploadPartResult. Lua keeps these results for building the completion request.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UploadPart(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.UploadPartRequest _request = (Aliyun.OSS.UploadPartRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.UploadPartRequest));
                
                    Aliyun.OSS.UploadPartResult gen_ret = gen_to_be_invoked.UploadPart( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads request, callback and state from fixed slots 2 to 4 without a count check, and
        /// pushes the IAsyncResult for EndUploadPart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginUploadPart(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.UploadPartRequest _request = (Aliyun.OSS.UploadPartRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.UploadPartRequest));
                System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                object _state = (object)translator.GetObject(L, 4, typeof(object));
                
                    System.IAsyncResult gen_ret = gen_to_be_invoked.BeginUploadPart( _request, _callback, _state );
				    translator.PushAny(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Turns the IAsyncResult from BeginUploadPart in slot 2 into the UploadPartResult, the
        /// same type the synchronous UploadPart pushes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndUploadPart(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.UploadPartResult gen_ret = gen_to_be_invoked.EndUploadPart( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Fills one part by copying from an existing object, as described by the
        /// UploadPartCopyRequest in slot 2, and pushes the UploadPartCopyResult.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UploadPartCopy(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.UploadPartCopyRequest _request = (Aliyun.OSS.UploadPartCopyRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.UploadPartCopyRequest));
                
                    Aliyun.OSS.UploadPartCopyResult gen_ret = gen_to_be_invoked.UploadPartCopy( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The asynchronous form of UploadPartCopy, with the same fixed slots as BeginUploadPart:
        /// request in 2, callback in 3, state in 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginUploadPartCopy(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.UploadPartCopyRequest _request = (Aliyun.OSS.UploadPartCopyRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.UploadPartCopyRequest));
                System.AsyncCallback _callback = translator.GetDelegate<System.AsyncCallback>(L, 3);
                object _state = (object)translator.GetObject(L, 4, typeof(object));
                
                    System.IAsyncResult gen_ret = gen_to_be_invoked.BeginUploadPartCopy( _request, _callback, _state );
				    translator.PushAny(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Completes a BeginUploadPartCopy call from the IAsyncResult in slot 2 and pushes the
        /// UploadPartCopyResult.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndUploadPartCopy(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                System.IAsyncResult _asyncResult = (System.IAsyncResult)translator.GetObject(L, 2, typeof(System.IAsyncResult));
                
                    Aliyun.OSS.UploadPartCopyResult gen_ret = gen_to_be_invoked.EndUploadPartCopy( _asyncResult );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Pushes the PartListing for the upload described by the ListPartsRequest in slot 2. The
        /// request is not type-tested, only converted and cast.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ListParts(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.ListPartsRequest _request = (Aliyun.OSS.ListPartsRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.ListPartsRequest));
                
                    Aliyun.OSS.PartListing gen_ret = gen_to_be_invoked.ListParts( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Closes a multipart upload from the CompleteMultipartUploadRequest in slot 2 and pushes
        /// the CompleteMultipartUploadResult. Any exception from the call becomes a Lua error
        /// through the catch below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CompleteMultipartUpload(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Aliyun.OSS.OssClient gen_to_be_invoked = (Aliyun.OSS.OssClient)translator.FastGetCSObj(L, 1);
                Aliyun.OSS.CompleteMultipartUploadRequest _request = (Aliyun.OSS.CompleteMultipartUploadRequest)translator.GetObject(L, 2, typeof(Aliyun.OSS.CompleteMultipartUploadRequest));
                
                    Aliyun.OSS.CompleteMultipartUploadResult gen_ret = gen_to_be_invoked.CompleteMultipartUpload( _request );
				    translator.Push(L, gen_ret);
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		
		
		
    }
}
