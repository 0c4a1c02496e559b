/*
 * Exposes ServerDataDict to Lua scripts as a class with a no-argument constructor, a string
 * conversion, and seven fields that Lua reads and writes like properties. Register builds the
 * class table on a LuaState. After that, each Lua field access calls the matching static get_ or
 * set_ callback. The callback takes the instance from stack slot 1, and for setters the new value
 * from slot 2. It reads or writes the C# field and returns how many values it pushed. Every
 * callback catches managed exceptions and turns them into Lua errors through toluaL_exception, so
 * failures surface in the calling script.
 */
using LuaInterface;

public class ServerDataDictWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for ServerDataDict with System.Object as its base; every
		// RegFunction and RegVar call attaches to this table until EndClass closes it.
		L.BeginClass(typeof(ServerDataDict), typeof(System.Object));
		// Lua builds instances with ServerDataDict.New(), which routes to _CreateServerDataDict.
		L.RegFunction("New", _CreateServerDataDict);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter and a setter, so reading obj.gate_ip in Lua runs get_gate_ip and
		// assigning it runs set_gate_ip; the other six fields follow the same pattern.
		L.RegVar("gate_ip", get_gate_ip, set_gate_ip);
		L.RegVar("log_ip", get_log_ip, set_log_ip);
		L.RegVar("res_ip", get_res_ip, set_res_ip);
		L.RegVar("is_house", get_is_house, set_is_house);
		L.RegVar("ani_addiction", get_ani_addiction, set_ani_addiction);
		L.RegVar("download_url", get_download_url, set_download_url);
		L.RegVar("hot_update", get_hot_update, set_hot_update);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateServerDataDict(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed; only zero is accepted, so
			// ServerDataDict.New(x) raises an error instead of ignoring x.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ServerDataDict obj = new ServerDataDict();
				LuaInterface.ToLua.PushObject(L, obj);
				// The return value is the count of values left on the Lua stack for the caller,
				// here the one new object.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ServerDataDict.New");
			}
		}
		catch(System.Exception e)
		{
			// The catch converts the C# exception into a Lua error so it is reported to the script
			// instead of propagating out of the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_gate_ip(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can pass whatever was read from slot 1
		// to the error reporter.
		object o = null;

		try
		{
			// Slot 1 is the receiver of the field access. If it is nil, o is null, the cast still
			// succeeds and the field read throws, which the catch reports with the index message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string ret = obj.gate_ip;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// Passing o lets the error reporter choose the supplied nil-index message when the
			// receiver was missing.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index gate_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_log_ip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string ret = obj.log_ip;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index log_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_res_ip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string ret = obj.res_ip;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index res_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_is_house(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			// is_house is an int field, so it goes back to Lua through lua_pushinteger rather than
			// as a string.
			int ret = obj.is_house;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index is_house on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ani_addiction(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			int ret = obj.ani_addiction;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ani_addiction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_download_url(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string ret = obj.download_url;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index download_url on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hot_update(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			// hot_update is a HostInfoConfig, so it is pushed with PushObject and Lua receives a
			// wrapped object rather than a primitive value.
			HostInfoConfig ret = obj.hot_update;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index hot_update on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_gate_ip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			// Slot 2 holds the value on the right of the Lua assignment; if CheckString raises,
			// the field keeps its old value.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.gate_ip = arg0;
			// Setters return 0 because they push nothing back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index gate_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_log_ip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.log_ip = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index log_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_res_ip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.res_ip = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index res_ip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_is_house(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			// luaL_checknumber returns a double and the int cast truncates toward zero: assigning
			// 2.9 stores 2 and assigning -1.5 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.is_house = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index is_house on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ani_addiction(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ani_addiction = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ani_addiction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_download_url(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.download_url = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index download_url on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hot_update(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ServerDataDict obj = (ServerDataDict)o;
			// CheckObject requires slot 2 to be a HostInfoConfig; any other value raises a Lua
			// error before hot_update is overwritten.
			HostInfoConfig arg0 = (HostInfoConfig)LuaInterface.ToLua.CheckObject<HostInfoConfig>(L, 2);
			obj.hot_update = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index hot_update on a nil value");
		}
	}
}
