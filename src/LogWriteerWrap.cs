/// <summary>
/// Binds LogWriteer to Lua so scripts can write behaviour entries to the log files.
/// </summary>
public class LogWriteerWrap
{
	/// <summary>
	/// LogWriteer gets Singleton&lt;LogWriteer&gt; as its Lua base, so members registered on that
	/// base are reachable through LogWriteer objects in scripts.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LogWriteer), typeof(Singleton<LogWriteer>), null);
		L.RegFunction("InitWriter", new LuaInterface.LuaCSFunction(InitWriter));
		L.RegFunction("OnLogBehaviorLog", new LuaInterface.LuaCSFunction(OnLogBehaviorLog));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLogWriteer));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// logPath has a getter and a null setter, so scripts can read it but not assign it.
		L.RegVar("logPath", new LuaInterface.LuaCSFunction(get_logPath), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLogWriteer(System.IntPtr L)
	{
		try
		{
			// New must be called with dot syntax and no arguments. Any value on the stack,
			// including the class table passed by colon syntax, takes the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LogWriteer obj = new LogWriteer();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LogWriteer.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitWriter(System.IntPtr L)
	{
		try
		{
			// Self plus one string, and the string goes to InitWriter unchanged; OnLogBehaviorLog
			// below has the same shape.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LogWriteer obj = (LogWriteer)LuaInterface.ToLua.CheckObject<LogWriteer>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.InitWriter(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnLogBehaviorLog(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LogWriteer obj = (LogWriteer)LuaInterface.ToLua.CheckObject<LogWriteer>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.OnLogBehaviorLog(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_logPath(System.IntPtr L)
	{
		try
		{
			// Unlike the methods, the getter does not check the argument count; slot 1 must hold a
			// LogWriteer or CheckObject raises a Lua error.
			LogWriteer obj = (LogWriteer)LuaInterface.ToLua.CheckObject<LogWriteer>(L, 1);
			LuaInterface.LuaDLL.lua_pushstring(L, obj.logPath);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
