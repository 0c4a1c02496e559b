/// <summary>
/// Binds MiddleApi to Lua: script files from the Lua bundle, time, saved udid, analytics and app calls.
/// </summary>
public class MiddleApiWrap
{
	/// <summary>
	/// MiddleApi takes Singleton&lt;MiddleApi&gt; as its Lua base. Every name below becomes a field
	/// of the MiddleApi class table with its C# casing, so scripts call getFileDataFromScript and
	/// hasScriptFile in lowercase.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MiddleApi), typeof(Singleton<MiddleApi>), null);
		L.RegFunction("InitAppMidManager", new LuaInterface.LuaCSFunction(InitAppMidManager));
		L.RegFunction("getFileDataFromScript", new LuaInterface.LuaCSFunction(getFileDataFromScript));
		L.RegFunction("GetFileDataFromByte", new LuaInterface.LuaCSFunction(GetFileDataFromByte));
		L.RegFunction("hasScriptFile", new LuaInterface.LuaCSFunction(hasScriptFile));
		L.RegFunction("GetTime", new LuaInterface.LuaCSFunction(GetTime));
		L.RegFunction("GetDateTime", new LuaInterface.LuaCSFunction(GetDateTime));
		L.RegFunction("DisableDebug", new LuaInterface.LuaCSFunction(DisableDebug));
		L.RegFunction("ConvertLongToDateTime", new LuaInterface.LuaCSFunction(ConvertLongToDateTime));
		L.RegFunction("GameOver", new LuaInterface.LuaCSFunction(GameOver));
		L.RegFunction("GetServerUdid", new LuaInterface.LuaCSFunction(GetServerUdid));
		L.RegFunction("SetServerUdid", new LuaInterface.LuaCSFunction(SetServerUdid));
		L.RegFunction("SendActiveToLoadingGrowing", new LuaInterface.LuaCSFunction(SendActiveToLoadingGrowing));
		L.RegFunction("GetActiveCount", new LuaInterface.LuaCSFunction(GetActiveCount));
		L.RegFunction("OpenUrl", new LuaInterface.LuaCSFunction(OpenUrl));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateMiddleApi));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMiddleApi(System.IntPtr L)
	{
		try
		{
			// Only a zero-argument call is accepted, so scripts write MiddleApi.New() with a dot;
			// MiddleApi:New() passes the class table as an argument and reaches luaL_throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MiddleApi obj = new MiddleApi();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message instead of returning a value to
				// the script.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MiddleApi.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitAppMidManager(System.IntPtr L)
	{
		try
		{
			// Self is the only argument, and CheckArgsCount raises a Lua error if the script
			// passes any more.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			// The result is pushed as a generic object, so Lua receives whatever wrapper tolua has
			// for its runtime type.
			var ret = obj.InitAppMidManager();
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getFileDataFromScript(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			var ret = obj.getFileDataFromScript(arg0);
			// The script text is returned as one Lua string result.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileDataFromByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// ret is a byte array, the type lua_pushbytes takes; the bytes are not decoded as text
			// on the way.
			var ret = obj.GetFileDataFromByte(arg0);
			// The bytes reach Lua as one string; a missing file gives nil.
			if (ret == null)
				LuaInterface.LuaDLL.lua_pushnil(L);
			else
				LuaInterface.LuaDLL.lua_pushbytes(L, ret);
			// Every successful path pushes exactly one value.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hasScriptFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			var ret = obj.hasScriptFile(arg0);
			// The C# bool maps to a Lua boolean, so scripts can test it directly in an if.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			var ret = obj.GetTime();
			// Pushed with lua_pushnumber, so the value reaches Lua as a floating-point number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDateTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			var ret = obj.GetDateTime(arg0);
			// GetDateTime's string result comes back as one Lua string; the argument string is
			// passed through unchanged.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DisableDebug(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			obj.DisableDebug();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertLongToDateTime(System.IntPtr L)
	{
		try
		{
			// ConvertLongToDateTime has two overloads, chosen by stack size including self: 2
			// picks the one-argument form, 3 adds the string from slot 3, and any other count
			// throws.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			// The number is read before the count is checked, so a call with no argument fails
			// here with a bad-argument error rather than the invalid-arguments message. The double
			// is truncated to long, so 12.9 becomes 12.
			long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 2);

			if (count == 2)
			{
				// Count 2 means self plus the number only.
				var ret = obj.ConvertLongToDateTime(arg0);
				LuaInterface.LuaDLL.lua_pushstring(L, ret);
				return 1;
			}
			else if (count == 3)
			{
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				var ret = obj.ConvertLongToDateTime(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, ret);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: MiddleApi.ConvertLongToDateTime");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GameOver(System.IntPtr L)
	{
		try
		{
			// Takes only self. GameOver, DisableDebug and SendActiveToLoadingGrowing push nothing,
			// so the Lua call yields no value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			obj.GameOver();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetServerUdid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			var ret = obj.GetServerUdid();
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetServerUdid(System.IntPtr L)
	{
		try
		{
			// The udid travels as a plain string in both GetServerUdid and SetServerUdid; neither
			// callback validates or transforms it.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetServerUdid(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendActiveToLoadingGrowing(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			obj.SendActiveToLoadingGrowing();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetActiveCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			var ret = obj.GetActiveCount();
			// Pushed as a Lua integer, unlike GetTime, which goes through lua_pushnumber.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenUrl(System.IntPtr L)
	{
		try
		{
			// The URL string goes to MiddleApi.OpenUrl unchanged, and no value is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MiddleApi obj = (MiddleApi)LuaInterface.ToLua.CheckObject<MiddleApi>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.OpenUrl(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
