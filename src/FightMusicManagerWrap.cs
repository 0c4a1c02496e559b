/// <summary>
/// Exposes FightMusicManager to Lua through the ToLua binding layer, declaring it under
/// Singleton&lt;FightMusicManager&gt; as its base. Register must run first so that each static
/// callback below is bound under its Lua name between BeginClass and EndClass. Each callback reads
/// its arguments from the Lua stack, with slot 1 holding the manager instance for method calls,
/// forwards them to the matching C# method, and returns how many values it pushed back. Every
/// callback catches C# exceptions and hands them to toluaL_exception so they surface as Lua errors.
/// </summary>
public class FightMusicManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered until EndClass belongs to this class table, so the calls must stay
		// between these two lines.
		L.BeginClass(typeof(FightMusicManager), typeof(Singleton<FightMusicManager>));
		L.RegFunction("Init", Init);
		L.RegFunction("Play", Play);
		L.RegFunction("PlayBgm", PlayBgm);
		L.RegFunction("StopBgm", StopBgm);
		L.RegFunction("LoadAudioBundle", LoadAudioBundle);
		L.RegFunction("UnloadAudioBundle", UnloadAudioBundle);
		L.RegFunction("LoadClip", LoadClip);
		L.RegFunction("GetIsPlaying", GetIsPlaying);
		L.RegFunction("SetBgmSwitch", SetBgmSwitch);
		L.RegFunction("SetSoundSwitch", SetSoundSwitch);
		// Lua's New maps to the constructor callback rather than a method of the same name.
		L.RegFunction("New", _CreateFightMusicManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFightMusicManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// lua_gettop counts every value on the stack, so only a bare New() with no arguments
			// reaches the constructor.
			if (count == 0)
			{
				FightMusicManager obj = new FightMusicManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message instead of returning normally.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightMusicManager.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error so it does not cross the native boundary
			// unhandled.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// A count of 1 means only the instance was passed, as in mgr:Init(), so the default of
			// 5 is used; mgr:Init(8) has a count of 2 and takes the next branch.
			if (count == 1)
			{
				FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
				obj.Init(5);
				return 0;
			}
			else if (count == 2)
			{
				FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
				// luaL_checknumber yields a double and the cast truncates toward zero, so
				// mgr:Init(3.7) calls Init(3).
				var arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				obj.Init(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FightMusicManager.Init");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount demands exactly the instance plus one string; any other count raises
			// a Lua error before the manager is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Play(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayBgm(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.PlayBgm(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopBgm(System.IntPtr L)
	{
		try
		{
			// StopBgm takes no arguments, so the stack must hold only the instance.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			obj.StopBgm();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadAudioBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadAudioBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnloadAudioBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.UnloadAudioBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The returned AudioClip is pushed as a sealed-type userdata, giving Lua one return
			// value.
			UnityEngine.AudioClip o = obj.LoadClip(arg0);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIsPlaying(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			var arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The int result is pushed as a Lua integer, not a boolean, so Lua callers compare
			// against numbers.
			int o = obj.GetIsPlaying(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBgmSwitch(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			// luaL_checkboolean rejects non-boolean values at slot 2 with a Lua error.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetBgmSwitch(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSoundSwitch(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FightMusicManager obj = (FightMusicManager)LuaInterface.ToLua.CheckObject<FightMusicManager>(L, 1);
			// Mirrors SetBgmSwitch, but forwards the flag to SetSoundSwitch.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSoundSwitch(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
