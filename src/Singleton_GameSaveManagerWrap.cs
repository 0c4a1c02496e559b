/*
 * Exposes Singleton<GameSaveManager> to Lua through tolua. Register builds a class table named
 * Singleton_GameSaveManager. Each static callback reads its arguments from the Lua stack, calls
 * the C# member, pushes any result and returns how many values it pushed. Register has to run on
 * the LuaState before any Lua code uses the class. Every callback turns a thrown C# exception into
 * a Lua error instead of letting it escape to the native caller.
 */
using System;
using LuaInterface;

public class Singleton_GameSaveManagerWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes into this one class table, so
		// any new member must be added before EndClass.
		L.BeginClass(typeof(Singleton<GameSaveManager>), typeof(System.Object), "Singleton_GameSaveManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_GameSaveManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleton_GameSaveManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a bare New() with an empty stack builds a new wrapper. New(x) has a count of 1,
			// so it falls through to the Lua error below.
			if(count == 0)
			{
				Singleton<GameSaveManager> obj = new Singleton<GameSaveManager>();
				ToLua.PushObject(L, obj);
				return 1;
			}
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<GameSaveManager>.New");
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
			// The value pushed is the GameSaveManager itself, not a Singleton<GameSaveManager>, so
			// Lua gets a different type here than it does from New.
			GameSaveManager o = Singleton<GameSaveManager>.GetInstance();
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
			Singleton<GameSaveManager> obj = (Singleton<GameSaveManager>)ToLua.CheckObject<Singleton<GameSaveManager>>(L, 1);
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
			Singleton<GameSaveManager> obj = (Singleton<GameSaveManager>)ToLua.CheckObject<Singleton<GameSaveManager>>(L, 1);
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
			Singleton<GameSaveManager> obj = (Singleton<GameSaveManager>)o;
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
			Singleton<GameSaveManager> obj = (Singleton<GameSaveManager>)o;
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
