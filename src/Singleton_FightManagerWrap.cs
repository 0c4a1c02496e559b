/*
 * Binds Singleton<FightManager> into Lua under the name Singleton_FightManager. Lua code uses the
 * static GetInstance to get the FightManager, and uses Init, Dispose and IsDisposed on a
 * Singleton<FightManager> object. Each callback reads its inputs from the Lua stack, returns the
 * number of values it pushed, and converts any C# exception into a Lua error.
 */
using LuaInterface;

public class Singleton_FightManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket the registrations; the third argument names the Lua
		// class table.
		L.BeginClass(typeof(Singleton<FightManager>), typeof(System.Object), "Singleton_FightManager");
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Init", Init);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSingleton_FightManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("IsDisposed", get_IsDisposed, set_IsDisposed);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSingleton_FightManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Zero arguments is the only accepted shape for New; anything else becomes a Lua
			// error.
			if (count == 0)
			{
				Singleton<FightManager> obj = new Singleton<FightManager>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Singleton<FightManager>.New");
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
			// With zero arguments required, a call like Singleton_FightManager:GetInstance() fails
			// because the colon passes the class table. The FightManager pushed is what
			// Singleton<FightManager>.GetInstance returns.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			FightManager o = Singleton<FightManager>.GetInstance();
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
			// Exactly one argument, the receiver, is accepted; CheckObject raises unless it is a
			// Singleton<FightManager>.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<FightManager> obj = (Singleton<FightManager>)LuaInterface.ToLua.CheckObject<Singleton<FightManager>>(L, 1);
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
			// Dispose checks its receiver the same way as Init, so extra arguments are rejected
			// too.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<FightManager> obj = (Singleton<FightManager>)LuaInterface.ToLua.CheckObject<Singleton<FightManager>>(L, 1);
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
			// A nil receiver makes o null; the cast passes and the property read throws, giving
			// the nil-index message in the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Singleton<FightManager> obj = (Singleton<FightManager>)o;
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
			Singleton<FightManager> obj = (Singleton<FightManager>)o;
			// IsDisposed is assigned only after slot 2 passes the boolean check.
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
