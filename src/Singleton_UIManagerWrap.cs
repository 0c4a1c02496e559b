/*
 * Connects Singleton<UIManager> to tolua so Lua code can reach it as Singleton_UIManager. Register
 * fills the class table with static callbacks. Each callback checks what Lua put on the stack,
 * forwards the call to the C# object or static method, and tells Lua how many values it returned,
 * while the catch blocks turn exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class Singleton_UIManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<UIManager>), typeof(System.Object), "Singleton_UIManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_UIManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_UIManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if(count == 0)
			{
				Singleton<UIManager> obj = new Singleton<UIManager>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<UIManager>.New");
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
			// GetInstance is static in Lua as well. Calling it with any argument, including
			// obj:GetInstance(), which passes obj, fails this zero-count check.
			ToLua.CheckArgsCount(L, 0);
			UIManager o = Singleton<UIManager>.GetInstance();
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
			Singleton<UIManager> obj = (Singleton<UIManager>)ToLua.CheckObject<Singleton<UIManager>>(L, 1);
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
			Singleton<UIManager> obj = (Singleton<UIManager>)ToLua.CheckObject<Singleton<UIManager>>(L, 1);
			// Dispose takes the object as its single argument, and CheckObject rejects anything
			// that is not a Singleton<UIManager> before the call is made.
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error so it does not unwind
			// across the native Lua call.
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
			Singleton<UIManager> obj = (Singleton<UIManager>)o;
			bool ret = obj.IsDisposed;
			// The bool is pushed as a native Lua boolean, and returning 1 hands that single value
			// back to the caller.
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
			Singleton<UIManager> obj = (Singleton<UIManager>)o;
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
