/*
 * Exposes the NetworkManager singleton to Lua. Scripts can create, look up and remove sockets and
 * HTTP clients, set the user id, encrypt strings and call Update. Socket and HttpClents objects
 * returned here are pushed as userdata whose methods come from SocketWrap and HttpClentsWrap. Each
 * method callback checks self in slot 1 and the argument count before calling NetworkManager, and
 * turns exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class NetworkManagerWrap
{
	public static void Register(LuaState L)
	{
		// The base is Singleton<NetworkManager>. SocketCount is registered with a getter and no
		// setter, so scripts can read it but not assign it.
		L.BeginClass(typeof(NetworkManager), typeof(Singleton<NetworkManager>));
		L.RegFunction("Remove", new LuaCSFunction(Remove));
		L.RegFunction("GetSocket", new LuaCSFunction(GetSocket));
		L.RegFunction("GetHttp", new LuaCSFunction(GetHttp));
		L.RegFunction("IncreaseGrowingSeed", new LuaCSFunction(IncreaseGrowingSeed));
		L.RegFunction("SetUID", new LuaCSFunction(SetUID));
		L.RegFunction("CreateServer", new LuaCSFunction(CreateServer));
		L.RegFunction("CreateSocket", new LuaCSFunction(CreateSocket));
		L.RegFunction("CreateHttp", new LuaCSFunction(CreateHttp));
		L.RegFunction("Encrypt", new LuaCSFunction(Encrypt));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("SocketCount", new LuaCSFunction(get_SocketCount), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Remove(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSocket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// The Socket found for the string key is pushed as userdata, or nil when GetSocket
			// returns null.
			Socket o = obj.GetSocket(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHttp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			HttpClents o = obj.GetHttp();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IncreaseGrowingSeed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			// Each call pushes the int that IncreaseGrowingSeed returns; the wrapper keeps no
			// count of its own.
			int o = obj.IncreaseGrowingSeed();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetUID(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateServer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.CreateServer(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSocket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			Socket o = obj.CreateSocket(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHttp(IntPtr L)
	{
		try
		{
			// CreateHttp has three overloads, picked by stack size including self: 1 calls the
			// parameterless one, 2 passes one string and 3 passes two. For example,
			// net:CreateHttp("a", "b") lands in the count-3 branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
				HttpClents o = obj.CreateHttp();
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2)
			{
				NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				HttpClents o = obj.CreateHttp(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				HttpClents o = obj.CreateHttp(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			// Reached when the stack holds 0 or more than 3 values, for example when CreateHttp is
			// called with dot syntax and no arguments.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: NetworkManager.CreateHttp");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encrypt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			// Both strings go to Encrypt in stack order, and its string result is returned as one
			// Lua value.
			string o = obj.Encrypt(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)ToLua.CheckObject<NetworkManager>(L, 1);
			// Each Lua call forwards exactly one Update call, and only self is accepted.
			obj.Update();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SocketCount(IntPtr L)
	{
		object o = null;

		try
		{
			// The property getter uses ToObject instead of CheckObject, so a wrong or missing self
			// shows up as a failed cast or null access inside the try.
			o = ToLua.ToObject(L, 1);
			NetworkManager obj = (NetworkManager)o;
			int ret = obj.SocketCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// When o is null, the error carries the nil-index message, so the script sees the
			// indexing mistake rather than a bare C# exception.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SocketCount on a nil value");
		}
	}
}
