/*
 * Exposes Socket objects to Lua. Scripts can set the client and server token, start, connect,
 * disconnect, send and ping, query isConnected, and read Id, Error and Stream as fields. No New is
 * registered, so scripts get Socket objects from NetworkManager's CreateSocket or GetSocket and
 * cannot construct one through this class table.
 */
using System;
using LuaInterface;

public class SocketWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Socket), typeof(System.Object));
		L.RegFunction("SetClientSvrToken", new LuaCSFunction(SetClientSvrToken));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("Start", new LuaCSFunction(Start));
		L.RegFunction("isConnected", new LuaCSFunction(isConnected));
		L.RegFunction("Connect", new LuaCSFunction(Connect));
		L.RegFunction("Disconnect", new LuaCSFunction(Disconnect));
		L.RegFunction("Send", new LuaCSFunction(Send));
		L.RegFunction("Ping", new LuaCSFunction(Ping));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Id, Error and Stream have getters only, and the null setter leaves them unassignable
		// from Lua.
		L.RegVar("Id", new LuaCSFunction(get_Id), null);
		L.RegVar("Error", new LuaCSFunction(get_Error), null);
		L.RegVar("Stream", new LuaCSFunction(get_Stream), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetClientSvrToken(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			// The two strings are passed in stack order, slot 2 then slot 3, to SetClientSvrToken.
			obj.SetClientSvrToken(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			obj.Start();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isConnected(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			// Pushed as a Lua boolean so scripts can branch on it directly.
			bool o = obj.isConnected();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			// Connect, Start, Disconnect and Dispose accept only self and return nothing to Lua.
			// isConnected and the Error field are the script-visible ways to query state
			// afterwards.
			obj.Connect();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Disconnect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			obj.Disconnect();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// The string payload from slot 2 is forwarded unchanged; Ping takes the same
			// self-plus-string shape.
			obj.Send(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Ping(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Socket obj = (Socket)ToLua.CheckObject<Socket>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Ping(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Id(IntPtr L)
	{
		object o = null;

		try
		{
			// Property getters read self with ToObject and skip the argument count check, so a
			// non-Socket value fails the cast and is reported through toluaL_exception.
			o = ToLua.ToObject(L, 1);
			Socket obj = (Socket)o;
			string ret = obj.Id;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// A null self yields the fixed nil-index message naming the field, here Id.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Error(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Socket obj = (Socket)o;
			// Error is an int and reaches Lua as an integer, while Id and Stream are pushed as
			// strings.
			int ret = obj.Error;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Error on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Stream(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Socket obj = (Socket)o;
			string ret = obj.Stream;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Stream on a nil value");
		}
	}
}
