/// <summary>
/// Binds ABResources to Lua so scripts reached through Singleton_ABResources.GetInstance() can load,
/// read and unload asset bundles.
/// </summary>
public class ABResourcesWrap
{
	/// <summary>
	/// Each Lua name on the left maps to the static callback on the right. Base type
	/// Singleton&lt;ABResources&gt; is registered as the parent class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ABResources), typeof(Singleton<ABResources>), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("GetAsset", new LuaInterface.LuaCSFunction(GetAsset));
		L.RegFunction("GetAssetBundle", new LuaInterface.LuaCSFunction(GetAssetBundle));
		L.RegFunction("UnloadBundle", new LuaInterface.LuaCSFunction(UnloadBundle));
		L.RegFunction("LoadBundle", new LuaInterface.LuaCSFunction(LoadBundle));
		L.RegFunction("AddResource", new LuaInterface.LuaCSFunction(AddResource));
		L.RegFunction("LoadOneBundle", new LuaInterface.LuaCSFunction(LoadOneBundle));
		L.RegFunction("LoadBundleAsync", new LuaInterface.LuaCSFunction(LoadBundleAsync));
		L.RegFunction("LoadOneBundleAsync", new LuaInterface.LuaCSFunction(LoadOneBundleAsync));
		L.RegFunction("DebugString", new LuaInterface.LuaCSFunction(DebugString));
		// New is the Lua-side constructor. __tostring lets Lua print the object through ToLua's
		// ToString helper.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateABResources));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// AssetBundleManifestObject is static, so this getter and setter share one value across
		// every ABResources.
		L.RegVar("AssetBundleManifestObject", new LuaInterface.LuaCSFunction(get_AssetBundleManifestObject), new LuaInterface.LuaCSFunction(set_AssetBundleManifestObject));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateABResources(System.IntPtr L)
	{
		try
		{
			// Each callback returns how many values it left on the Lua stack. The constructor
			// accepts no arguments, so any argument raises a Lua error through luaL_throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ABResources obj = new ABResources();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ABResources.New");
			}
		}
		catch (System.Exception e)
		{
			// Managed exceptions are turned into Lua errors here instead of leaving the native
			// callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// The count of 1 is only the receiver, as in the colon call res:Init(). A wrong count
			// throws and ends in the catch.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			obj.Init();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAsset(System.IntPtr L)
	{
		try
		{
			// There are three slots: the receiver and two strings. CheckString raises when a slot
			// holds no string.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.Object o = obj.GetAsset(arg0, arg1);
			// Whatever GetAsset returns, null included, is pushed as the single result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAssetBundle(System.IntPtr L)
	{
		try
		{
			// There are two slots: the receiver and the bundle name.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.AssetBundle o = obj.GetAssetBundle(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnloadBundle(System.IntPtr L)
	{
		try
		{
			// UnloadBundle, LoadBundle and LoadOneBundle share this shape: receiver plus one
			// string, with no result.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.UnloadBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddResource(System.IntPtr L)
	{
		try
		{
			// There are four slots: the receiver, two strings and a UnityEngine.Object checked at
			// index 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.Object arg2 = (UnityEngine.Object)LuaInterface.ToLua.CheckObject<UnityEngine.Object>(L, 4);
			obj.AddResource(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadOneBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadOneBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadBundleAsync(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The Task is pushed as an opaque object, so Lua gets a handle back and the callback
			// returns without waiting for the load.
			System.Threading.Tasks.Task o = obj.LoadBundleAsync(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadOneBundleAsync(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// This has the same shape as LoadBundleAsync, for the one-bundle load.
			System.Threading.Tasks.Task o = obj.LoadOneBundleAsync(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DebugString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ABResources obj = (ABResources)LuaInterface.ToLua.CheckObject<ABResources>(L, 1);
			string o = obj.DebugString();
			// The text goes onto the stack as a native Lua string, not as a wrapped object.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AssetBundleManifestObject(System.IntPtr L)
	{
		try
		{
			// No receiver is read here because the property is static.
			UnityEngine.AssetBundleManifest o = ABResources.AssetBundleManifestObject;
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AssetBundleManifestObject(System.IntPtr L)
	{
		try
		{
			// Index 2 holds the value being assigned.
			UnityEngine.AssetBundleManifest arg0 = (UnityEngine.AssetBundleManifest)LuaInterface.ToLua.CheckObject<UnityEngine.AssetBundleManifest>(L, 2);
			ABResources.AssetBundleManifestObject = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
