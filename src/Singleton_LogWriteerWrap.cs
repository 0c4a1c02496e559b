/*
 * Binds Singleton<LogWriteer> into a Lua state so scripts can create it, fetch the shared
 * LogWriteer instance, run its lifecycle calls and read or write IsDisposed. Register wires the
 * callbacks up once. After that, Lua drives each callback, which checks the argument count or
 * types on the stack, calls through and returns the number of values it leaves for Lua. Errors of
 * any kind are raised again on the Lua side.
 */
using System;
using LuaInterface;

public class Singleton_LogWriteerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<LogWriteer>), typeof(System.Object), "Singleton_LogWriteer");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_LogWriteer);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as callable from native Lua code, which ahead-of-time
	/// builds need for any LuaCSFunction handed to the VM.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_LogWriteer(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if(count == 0)
			{
				Singleton<LogWriteer> obj = new Singleton<LogWriteer>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<LogWriteer>.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			LogWriteer o = Singleton<LogWriteer>.GetInstance();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Exactly one argument, the object itself, is expected, as from obj:Init().
			// CheckObject raises a Lua error if slot 1 is not a Singleton<LogWriteer>.
			ToLua.CheckArgsCount(L, 1);
			Singleton<LogWriteer> obj = (Singleton<LogWriteer>)ToLua.CheckObject<Singleton<LogWriteer>>(L, 1);
			obj.Init();
			// Returning zero tells Lua that Init gives back no values.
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
			Singleton<LogWriteer> obj = (Singleton<LogWriteer>)ToLua.CheckObject<Singleton<LogWriteer>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDisposed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Singleton<LogWriteer> obj = (Singleton<LogWriteer>)o;
			bool ret = obj.IsDisposed;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDisposed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDisposed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Singleton<LogWriteer> obj = (Singleton<LogWriteer>)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsDisposed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDisposed on a nil value");
		}
	}
}
