/// <summary>
/// Binds GameSaveManager to Lua so scripts can save and load text files.
/// </summary>
public class GameSaveManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Singleton<GameSaveManager> is the base, so names not bound here are looked up on that
		// registration.
		L.BeginClass(typeof(GameSaveManager), typeof(Singleton<GameSaveManager>), null);
		L.RegFunction("SaveGame", new LuaInterface.LuaCSFunction(SaveGame));
		L.RegFunction("LoadGame", new LuaInterface.LuaCSFunction(LoadGame));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameSaveManager));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameSaveManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// New builds a fresh GameSaveManager with its parameterless constructor and does
				// not go through the Singleton base.
				GameSaveManager obj = new GameSaveManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameSaveManager.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SaveGame(System.IntPtr L)
	{
		try
		{
			// Exactly four values are accepted: the manager plus three strings, passed to SaveGame
			// in the order given.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			GameSaveManager obj = (GameSaveManager)LuaInterface.ToLua.CheckObject<GameSaveManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			var ret = obj.SaveGame(arg0, arg1, arg2);
			// SaveGame's bool result is returned to Lua as a single boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadGame(System.IntPtr L)
	{
		try
		{
			// Exactly three values are accepted: the manager plus two strings, passed to LoadGame
			// in order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameSaveManager obj = (GameSaveManager)LuaInterface.ToLua.CheckObject<GameSaveManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			var ret = obj.LoadGame(arg0, arg1);
			// The string from LoadGame is pushed as the single Lua result.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// An exception thrown while loading becomes a Lua error, not a return value.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
