/// <summary>
/// Exposes AppMidManager to Lua. Register declares the class to a LuaState, and each static
/// callback reads its arguments from the Lua stack, calls the matching AppMidManager member and
/// pushes any result back. Register must run before Lua code uses the class, because it installs
/// every function name, the New constructor, __tostring and the read-only Instance property between
/// BeginClass and EndClass. Instance methods expect the object in stack slot 1, so Lua must call
/// them with colon syntax, while New expects an empty stack. Each callback returns the number of
/// values it pushed, and a C# exception is turned into a Lua error rather than escaping into the
/// native call.
/// </summary>
public class AppMidManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call below attaches to this class scope until EndClass
		// closes it, so new registrations must stay between the two calls.
		L.BeginClass(typeof(AppMidManager), typeof(System.Object), null);

		// The first argument is the name Lua scripts use. Renaming it breaks existing Lua callers,
		// while renaming the C# callback only means updating the delegate on this line.
		L.RegFunction("Device_GetUUID", new LuaInterface.LuaCSFunction(Device_GetUUID));
		L.RegFunction("Device_GetApnType", new LuaInterface.LuaCSFunction(Device_GetApnType));
		L.RegFunction("Device_GetDeviceInfo", new LuaInterface.LuaCSFunction(Device_GetDeviceInfo));
		L.RegFunction("Device_GetDeviceName", new LuaInterface.LuaCSFunction(Device_GetDeviceName));
		L.RegFunction("Device_GetUDID", new LuaInterface.LuaCSFunction(Device_GetUDID));
		L.RegFunction("Device_GetIDFA", new LuaInterface.LuaCSFunction(Device_GetIDFA));
		L.RegFunction("Device_SetChannelId", new LuaInterface.LuaCSFunction(Device_SetChannelId));
		L.RegFunction("Device_GetChannelId", new LuaInterface.LuaCSFunction(Device_GetChannelId));
		L.RegFunction("App_GetChannelNickname", new LuaInterface.LuaCSFunction(App_GetChannelNickname));
		L.RegFunction("Device_getOperator", new LuaInterface.LuaCSFunction(Device_getOperator));
		L.RegFunction("Ad_loadVideo", new LuaInterface.LuaCSFunction(Ad_loadVideo));
		L.RegFunction("Ad_loadAndShowVideo", new LuaInterface.LuaCSFunction(Ad_loadAndShowVideo));
		L.RegFunction("CallTest", new LuaInterface.LuaCSFunction(CallTest));
		L.RegFunction("OpenFeedBackPage", new LuaInterface.LuaCSFunction(OpenFeedBackPage));
		L.RegFunction("GetAuthWithdraw", new LuaInterface.LuaCSFunction(GetAuthWithdraw));
		L.RegFunction("ShareThirSDK", new LuaInterface.LuaCSFunction(ShareThirSDK));
		L.RegFunction("CashSelviviaBind", new LuaInterface.LuaCSFunction(CashSelviviaBind));
		L.RegFunction("ReportInfo", new LuaInterface.LuaCSFunction(ReportInfo));
		L.RegFunction("ShareImage2WX", new LuaInterface.LuaCSFunction(ShareImage2WX));
		L.RegFunction("DeviceCallService", new LuaInterface.LuaCSFunction(DeviceCallService));
		L.RegFunction("DeviceCopyString", new LuaInterface.LuaCSFunction(DeviceCopyString));
		L.RegFunction("CashSelviviaGetDeviceInfo", new LuaInterface.LuaCSFunction(CashSelviviaGetDeviceInfo));
		L.RegFunction("AuthorizeLoginWithType", new LuaInterface.LuaCSFunction(AuthorizeLoginWithType));
		L.RegFunction("SelviviaShare", new LuaInterface.LuaCSFunction(SelviviaShare));
		L.RegFunction("LoadAndShowSplash", new LuaInterface.LuaCSFunction(LoadAndShowSplash));
		L.RegFunction("setPlayAdState", new LuaInterface.LuaCSFunction(setPlayAdState));
		L.RegFunction("ReportGroupInfo", new LuaInterface.LuaCSFunction(ReportGroupInfo));
		// Lua builds instances with AppMidManager.New(), which is routed to _CreateAppMidManager
		// rather than to a method of the same name.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateAppMidManager));
		// Lets Lua's tostring() print a wrapped AppMidManager through the shared ToLua handler.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The null setter makes Instance readable but not assignable from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Lua constructor. It accepts only a call with no arguments, so AppMidManager.New() works,
	/// while AppMidManager:New() passes the class table as an argument and is rejected.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateAppMidManager(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which is 0 for New() and 1 for
			// New(x).
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AppMidManager obj = new AppMidManager();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that the new object is the single result.
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error with this message, and no
				// object is created.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AppMidManager.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error so that it does not unwind through the
			// native Lua call frame.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called as obj:Device_GetUUID(). The colon puts obj in slot 1, which explains the expected
	/// count of 1 with no further arguments, and the returned string becomes the one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetUUID(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount includes the object itself, so a count of 1 means no real arguments.
			// A call with extra values raises a Lua error here, before the object is read.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when slot 1 is not an AppMidManager, for example when
			// the method is called with a dot instead of a colon.
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetUUID();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Follows the same pattern as Device_GetUUID, but the int result is pushed with
	/// lua_pushinteger so Lua receives an integer rather than a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetApnType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetApnType();
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetDeviceInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetDeviceInfo();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetDeviceName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetDeviceName();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetUDID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetUDID();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetIDFA(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetIDFA();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter called as obj:Device_SetChannelId(n). It occupies two stack slots counting obj and
	/// returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_SetChannelId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			// luaL_checknumber reads a double, and the cast drops any fraction toward zero, so 3.7
			// becomes 3 and -2.5 becomes -2. A value that is not a number raises a Lua error.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Device_SetChannelId(arg0);
			// Returning 0 means the Lua call yields nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_GetChannelId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_GetChannelId();
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int App_GetChannelNickname(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.App_GetChannelNickname();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Device_getOperator(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.Device_getOperator();
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Ad_loadVideo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Ad_loadVideo(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slots 2 to 4 are read as numbers, each truncated to Int32, and slots 5 and 6 as strings, in
	/// the parameter order of AppMidManager.Ad_loadAndShowVideo. All six slots, counting obj, must
	/// be present.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Ad_loadAndShowVideo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			// Each of these three numeric reads truncates its fraction in the same way as the
			// other integer arguments in this class.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Int32 arg2 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			string arg4 = LuaInterface.ToLua.CheckString(L, 6);
			obj.Ad_loadAndShowVideo(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CallTest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.CallTest();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenFeedBackPage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.OpenFeedBackPage();
			// The bool result reaches Lua as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAuthWithdraw(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.GetAuthWithdraw();
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes four string arguments in slots 2 to 5, then a boolean in slot 6 read with
	/// luaL_checkboolean. The call's bool result is pushed back as the only value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShareThirSDK(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
			var ret = obj.ShareThirSDK(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two integer arguments, each truncated from a Lua number, and returns one boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CashSelviviaBind(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			var ret = obj.CashSelviviaBind(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes three strings in slots 2 to 4, passed in that order, and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.ReportInfo(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a string in slot 2 and a number in slot 3, which is truncated to Int32, and returns
	/// the call's bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShareImage2WX(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			var ret = obj.ShareImage2WX(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeviceCallService(System.IntPtr L)
	{
		try
		{
			// Takes only obj, so any extra Lua argument is an error rather than being ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.DeviceCallService();
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string after obj and returns the call's bool to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeviceCopyString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			var ret = obj.DeviceCopyString(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes no arguments after obj and pushes the returned string as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CashSelviviaGetDeviceInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			var ret = obj.CashSelviviaGetDeviceInfo();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Passes one truncated integer and returns no values. Any outcome of the call therefore has to
	/// reach Lua by some other route than this return.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AuthorizeLoginWithType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.AuthorizeLoginWithType(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a single string after obj and returns a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SelviviaShare(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			var ret = obj.SelviviaShare(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a number in slot 2, truncated to Int32, and a string in slot 3, and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadAndShowSplash(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.LoadAndShowSplash(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only obj and returns nothing. Colon syntax is still required because slot 1 must hold
	/// the object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setPlayAdState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			obj.setPlayAdState();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a number in slot 2 and a string in slot 3, which is the reverse of ShareImage2WX's
	/// argument order. Swapping them in Lua fails at the type checks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportGroupInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AppMidManager obj = (AppMidManager)LuaInterface.ToLua.CheckObject<AppMidManager>(L, 1);
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.ReportGroupInfo(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for the Instance property. It reads no stack slots and makes no argument check, so it
	/// pushes AppMidManager.Instance whatever values the caller passed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, AppMidManager.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
