/*
 * Wraps Singleton<UIPackageManager> for Lua. Register builds the class table, and the static
 * callbacks that follow carry calls from scripts to the C# object. Each callback checks the stack,
 * invokes the member, pushes any result and returns the number pushed, turning failures into Lua
 * errors.
 */
using System;
using LuaInterface;

public class Singleton_UIPackageManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<UIPackageManager>), typeof(System.Object), "Singleton_UIPackageManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_UIPackageManager);
		// Calling tostring(obj) in Lua goes through the shared ToLua.op_ToString handler rather
		// than a handler specific to this class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_UIPackageManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// lua_gettop gives the argument count. With a count of 0, each New() call builds a new
			// Singleton<UIPackageManager> object, separate from the UIPackageManager that
			// GetInstance returns.
			if(count == 0)
			{
				Singleton<UIPackageManager> obj = new Singleton<UIPackageManager>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<UIPackageManager>.New");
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
			UIPackageManager o = Singleton<UIPackageManager>.GetInstance();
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
			Singleton<UIPackageManager> obj = (Singleton<UIPackageManager>)ToLua.CheckObject<Singleton<UIPackageManager>>(L, 1);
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
			Singleton<UIPackageManager> obj = (Singleton<UIPackageManager>)ToLua.CheckObject<Singleton<UIPackageManager>>(L, 1);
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
			Singleton<UIPackageManager> obj = (Singleton<UIPackageManager>)o;
			// If slot 1 held nil, o is null and this read throws. The catch then passes o and the
			// nil-index message to the handler.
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
			Singleton<UIPackageManager> obj = (Singleton<UIPackageManager>)o;
			// Slot 1 is the receiver and slot 2 is the new value, as in obj.IsDisposed = true.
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
