/// <summary>
/// Exposes AssetManager to Lua and registers Singleton&lt;AssetManager&gt; as its base, so Lua
/// lookups that miss on AssetManager continue to that base's registration. Register binds
/// AddPrefab, GetPrefab, a zero-argument New constructor and __tostring between BeginClass and
/// EndClass. Lua calls obj:AddPrefab(name, asset), where asset must be a UnityEngine.Object, and
/// obj:GetPrefab(name), which returns a GameObject through PushSealed because GameObject is a
/// sealed type. Argument counts include obj, mismatched counts or types raise Lua errors, and C#
/// exceptions become Lua errors.
/// </summary>
public class AssetManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(AssetManager), typeof(Singleton<AssetManager>), null);
		L.RegFunction("AddPrefab", new LuaInterface.LuaCSFunction(AddPrefab));
		L.RegFunction("GetPrefab", new LuaInterface.LuaCSFunction(GetPrefab));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateAssetManager));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateAssetManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AssetManager obj = new AssetManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AssetManager.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddPrefab(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AssetManager obj = (AssetManager)LuaInterface.ToLua.CheckObject<AssetManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.CheckObject<UnityEngine.Object>(L, 3);
			obj.AddPrefab(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPrefab(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AssetManager obj = (AssetManager)LuaInterface.ToLua.CheckObject<AssetManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.GetPrefab(arg0);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
