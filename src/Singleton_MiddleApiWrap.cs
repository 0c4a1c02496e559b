/*
 * Gives Lua scripts construction, instance lookup, lifecycle calls and a disposal flag for
 * Singleton<MiddleApi>. Register attaches the static callbacks below to a class table called
 * Singleton_MiddleApi. Each callback follows the Lua C-function contract: it reads from the stack
 * and returns its count of results.
 */
using System;
using LuaInterface;

public class Singleton_MiddleApiWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<MiddleApi>), typeof(System.Object), "Singleton_MiddleApi");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_MiddleApi);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_MiddleApi(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if(count == 0)
			{
				Singleton<MiddleApi> obj = new Singleton<MiddleApi>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            // Any nonzero argument count reaches this line. luaL_throw raises the error inside
            // Lua, and its return value is passed back as the callback result.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<MiddleApi>.New");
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
			MiddleApi o = Singleton<MiddleApi>.GetInstance();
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
			Singleton<MiddleApi> obj = (Singleton<MiddleApi>)ToLua.CheckObject<Singleton<MiddleApi>>(L, 1);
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
			Singleton<MiddleApi> obj = (Singleton<MiddleApi>)ToLua.CheckObject<Singleton<MiddleApi>>(L, 1);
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
		// o is declared outside the try so the catch can hand the handler whatever slot 1 held,
		// along with the nil-index message, when the read fails.
		object o = null;

		try
		{
			// ToObject does no type check. A wrong type fails at the cast below and a nil receiver
			// fails on the property read, and both end up in the catch.
			o = ToLua.ToObject(L, 1);
			Singleton<MiddleApi> obj = (Singleton<MiddleApi>)o;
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
			Singleton<MiddleApi> obj = (Singleton<MiddleApi>)o;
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
