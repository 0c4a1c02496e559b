/*
 * Registers a Lua-facing class for Singleton<NetworkManager>. Its callbacks let scripts construct
 * the wrapper, get the NetworkManager instance, run Init and Dispose, and get or set IsDisposed.
 * Register must be called on the LuaState first. After that, each callback is entered from Lua,
 * validates the stack, calls the C# member and returns its count of pushed results, with any
 * exception turned into a Lua error.
 */
using System;
using LuaInterface;

public class Singleton_NetworkManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<NetworkManager>), typeof(System.Object), "Singleton_NetworkManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_NetworkManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// IsDisposed is registered as a Lua field, so reading obj.IsDisposed goes through
		// get_IsDisposed and assigning to it goes through set_IsDisposed.
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_NetworkManager(IntPtr L)
	{
		try
		{
			// If any argument is present, the constructor refuses. New(nil) counts as one argument
			// and is rejected too.
			int count = LuaDLL.lua_gettop(L);

			if(count == 0)
			{
				Singleton<NetworkManager> obj = new Singleton<NetworkManager>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<NetworkManager>.New");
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
			NetworkManager o = Singleton<NetworkManager>.GetInstance();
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
			ToLua.CheckArgsCount(L, 1);
			Singleton<NetworkManager> obj = (Singleton<NetworkManager>)ToLua.CheckObject<Singleton<NetworkManager>>(L, 1);
			obj.Init();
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
			Singleton<NetworkManager> obj = (Singleton<NetworkManager>)ToLua.CheckObject<Singleton<NetworkManager>>(L, 1);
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
			Singleton<NetworkManager> obj = (Singleton<NetworkManager>)o;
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
			Singleton<NetworkManager> obj = (Singleton<NetworkManager>)o;
			// Slot 2 must be a Lua boolean, and luaL_checkboolean raises a Lua error otherwise;
			// for example, obj.IsDisposed = 1 fails here.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// The flag is written directly, and no Dispose call happens as part of this
			// assignment.
			obj.IsDisposed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDisposed on a nil value");
		}
	}
}
