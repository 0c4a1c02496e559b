/*
 * Publishes Singleton<GameLoader> to Lua under the name Singleton_GameLoader. It provides a static
 * GetInstance that returns the GameLoader, Init and Dispose called on a Singleton<GameLoader>
 * receiver, a no-argument New, and the IsDisposed property. Each callback checks the Lua stack,
 * calls the C# member, and turns thrown exceptions into Lua errors.
 */
using LuaInterface;

public class Singleton_GameLoaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The third argument sets the class name seen from Lua; the registrations up to EndClass
		// fill that table.
		L.BeginClass(typeof(Singleton<GameLoader>), typeof(System.Object), "Singleton_GameLoader");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_GameLoader);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSingleton_GameLoader(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only New() with no arguments constructs; any argument count above zero is an error.
			if (count == 0)
			{
				Singleton<GameLoader> obj = new Singleton<GameLoader>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<GameLoader>.New");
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
			// GetInstance rejects every argument, including a colon-call receiver, and pushes the
			// GameLoader it gets back.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GameLoader o = Singleton<GameLoader>.GetInstance();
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
			// The single allowed argument must be a Singleton<GameLoader>; otherwise CheckObject
			// raises and Init is not called.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<GameLoader> obj = (Singleton<GameLoader>)LuaInterface.ToLua.CheckObject<Singleton<GameLoader>>(L, 1);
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
			// Dispose applies the same one-receiver check as Init before forwarding.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<GameLoader> obj = (Singleton<GameLoader>)LuaInterface.ToLua.CheckObject<Singleton<GameLoader>>(L, 1);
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
			// Slot 1 is read without a type check; a nil receiver fails at the property read and
			// is reported with the index message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<GameLoader> obj = (Singleton<GameLoader>)o;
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
			Singleton<GameLoader> obj = (Singleton<GameLoader>)o;
			// The assignment happens only after slot 2 passes the boolean check.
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
