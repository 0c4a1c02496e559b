/*
 * Registers Singleton<AssetManager> with Lua as Singleton_AssetManager. Lua code can fetch the
 * shared AssetManager through GetInstance, call Init and Dispose on a Singleton<AssetManager>
 * object, construct one with New, and read or set IsDisposed. Each callback validates its Lua
 * arguments, calls into C#, and reports thrown exceptions back to Lua as errors.
 */
using LuaInterface;

public class Singleton_AssetManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The third argument gives the Lua-visible name; scripts never spell out the generic type.
		L.BeginClass(typeof(Singleton<AssetManager>), typeof(System.Object), "Singleton_AssetManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_AssetManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSingleton_AssetManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// An argument count other than zero falls to luaL_throw, so New(anything) fails
			// loudly.
			if (count == 0)
			{
				Singleton<AssetManager> obj = new Singleton<AssetManager>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<AssetManager>.New");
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
			// GetInstance takes no receiver, so it must be called with a dot, as
			// Singleton_AssetManager.GetInstance(). It returns the AssetManager itself.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AssetManager o = Singleton<AssetManager>.GetInstance();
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
			// Argument 1 must be a Singleton<AssetManager>; a missing or wrongly typed receiver,
			// or any extra argument, raises before Init runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<AssetManager> obj = (Singleton<AssetManager>)LuaInterface.ToLua.CheckObject<Singleton<AssetManager>>(L, 1);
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
			// Dispose validates its receiver the same way as Init before forwarding the call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<AssetManager> obj = (Singleton<AssetManager>)LuaInterface.ToLua.CheckObject<Singleton<AssetManager>>(L, 1);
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
			// A nil receiver is not rejected here; it surfaces when IsDisposed is read on null and
			// is caught below.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<AssetManager> obj = (Singleton<AssetManager>)o;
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
			Singleton<AssetManager> obj = (Singleton<AssetManager>)o;
			// Slot 2 is the boolean being assigned; a failed check leaves IsDisposed unchanged.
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
