/*
 * Makes Singleton<ABResources> usable from Lua under the flat name Singleton_ABResources. The
 * class exposes a static GetInstance, instance methods Init and Dispose, a no-argument constructor
 * and an IsDisposed property. Each callback checks the Lua stack, forwards the call to the C#
 * object, pushes back at most one result and turns managed exceptions into Lua errors.
 */
using LuaInterface;

public class Singleton_ABResourcesWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Lua scripts reach this type as Singleton_ABResources, the name given as the third
		// argument.
		L.BeginClass(typeof(Singleton<ABResources>), typeof(System.Object), "Singleton_ABResources");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_ABResources);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSingleton_ABResources(System.IntPtr L)
	{
		try
		{
			// Only a bare New() builds an object; any argument count above zero raises a Lua
			// error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Singleton<ABResources> obj = new Singleton<ABResources>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<ABResources>.New");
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
			// CheckArgsCount(L, 0) rejects any argument, including the class table that colon-call
			// syntax would pass. The value pushed is the ABResources instance, not a Singleton
			// wrapper.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ABResources o = Singleton<ABResources>.GetInstance();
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
			// Init needs exactly one argument, the receiver supplied by colon syntax such as
			// s:Init(); CheckObject raises if it is not a Singleton<ABResources>.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<ABResources> obj = (Singleton<ABResources>)LuaInterface.ToLua.CheckObject<Singleton<ABResources>>(L, 1);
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
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<ABResources> obj = (Singleton<ABResources>)LuaInterface.ToLua.CheckObject<Singleton<ABResources>>(L, 1);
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
			// ToObject does no type check, so a nil receiver becomes null and the resulting
			// exception is reported with the index message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<ABResources> obj = (Singleton<ABResources>)o;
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
			Singleton<ABResources> obj = (Singleton<ABResources>)o;
			// The flag is written only after luaL_checkboolean has read slot 2.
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
