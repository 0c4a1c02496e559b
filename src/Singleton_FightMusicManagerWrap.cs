/*
 * Exposes Singleton<FightMusicManager> to Lua as Singleton_FightMusicManager. The static
 * GetInstance hands Lua the FightMusicManager. Init and Dispose forward to a
 * Singleton<FightMusicManager> passed as the receiver, New creates one with no arguments, and
 * IsDisposed is readable and writable. Every entry point checks its stack arguments and routes
 * exceptions to Lua as errors rather than letting them escape the callback.
 */
using LuaInterface;

public class Singleton_FightMusicManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registration runs between BeginClass and EndClass; Singleton_FightMusicManager is the
		// name scripts use.
		L.BeginClass(typeof(Singleton<FightMusicManager>), typeof(System.Object), "Singleton_FightMusicManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_FightMusicManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSingleton_FightMusicManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// New accepts only an empty argument list; a call with any argument reaches luaL_throw
			// instead.
			if (count == 0)
			{
				Singleton<FightMusicManager> obj = new Singleton<FightMusicManager>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<FightMusicManager>.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstance(System.IntPtr L)
	{
		try
		{
			// The zero-argument check means GetInstance must be called with a dot. The result is
			// the FightMusicManager, not the Singleton<FightMusicManager> that Init and Dispose
			// expect.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			FightMusicManager o = Singleton<FightMusicManager>.GetInstance();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Init expects a single argument, the Singleton<FightMusicManager> receiver; extra or
			// wrongly typed arguments raise a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<FightMusicManager> obj = (Singleton<FightMusicManager>)LuaInterface.ToLua.CheckObject<Singleton<FightMusicManager>>(L, 1);
			obj.Init();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			// Same one-argument receiver check as Init, so a missing or extra argument raises
			// before Dispose is called.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<FightMusicManager> obj = (Singleton<FightMusicManager>)LuaInterface.ToLua.CheckObject<Singleton<FightMusicManager>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDisposed(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject accepts anything; a non-matching object fails the cast, and nil fails on
			// the property read, both landing in the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<FightMusicManager> obj = (Singleton<FightMusicManager>)o;
			bool ret = obj.IsDisposed;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDisposed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsDisposed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<FightMusicManager> obj = (Singleton<FightMusicManager>)o;
			// A non-boolean in slot 2 makes luaL_checkboolean raise, so the flag stays as it was.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.IsDisposed = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDisposed on a nil value");
		}
	}
}
