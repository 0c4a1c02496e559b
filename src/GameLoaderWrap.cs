/// <summary>
/// Binds GameLoader to Lua so scripts can read config texts through Singleton_GameLoader.GetInstance().
/// </summary>
public class GameLoaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Singleton<GameLoader> is the base, so names not bound here are looked up on that
		// registration.
		L.BeginClass(typeof(GameLoader), typeof(Singleton<GameLoader>), null);
		L.RegFunction("LoadFileString", new LuaInterface.LuaCSFunction(LoadFileString));
		L.RegFunction("LoadFilesString", new LuaInterface.LuaCSFunction(LoadFilesString));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameLoader));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameLoader(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// New builds a fresh GameLoader with its parameterless constructor and does not go
				// through the Singleton base, so it is separate from any shared instance.
				GameLoader obj = new GameLoader();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameLoader.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadFileString(System.IntPtr L)
	{
		try
		{
			// Exactly two values are accepted: the loader from a colon call and one path string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameLoader obj = (GameLoader)LuaInterface.ToLua.CheckObject<GameLoader>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.LoadFileString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadFilesString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameLoader obj = (GameLoader)LuaInterface.ToLua.CheckObject<GameLoader>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.Collections.Generic.List<string> o = obj.LoadFilesString(arg0);
			// PushObject hands Lua the managed List<string> itself, not a converted table, so
			// scripts read it through the list's bound members.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Load failures surface in Lua as errors, not as nil results.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
