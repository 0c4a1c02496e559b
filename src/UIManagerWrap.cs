/// <summary>
/// Binds UIManager to Lua so scripts reached through Singleton_UIManager.GetInstance() can build panels,
/// convert coordinates and start tweens.
/// </summary>
public class UIManagerWrap
{
	/// <summary>
	/// BeginClass opens the UIManager table with Singleton&lt;UIManager&gt; as its base, so Lua can
	/// fall back to members registered for the base class, and EndClass closes it. Every
	/// RegFunction and RegVar must sit between those two calls or it is not attached to this class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIManager), typeof(Singleton<UIManager>), null);
		L.RegFunction("GlobalToLocal", new LuaInterface.LuaCSFunction(GlobalToLocal));
		L.RegFunction("LocalToGlobal", new LuaInterface.LuaCSFunction(LocalToGlobal));
		L.RegFunction("LocalToRoot", new LuaInterface.LuaCSFunction(LocalToRoot));
		L.RegFunction("RootToLocal", new LuaInterface.LuaCSFunction(RootToLocal));
		L.RegFunction("WorldToGRootLocal", new LuaInterface.LuaCSFunction(WorldToGRootLocal));
		L.RegFunction("GRootLocalToWorld", new LuaInterface.LuaCSFunction(GRootLocalToWorld));
		L.RegFunction("ScreenWidth", new LuaInterface.LuaCSFunction(ScreenWidth));
		L.RegFunction("ScreenHeight", new LuaInterface.LuaCSFunction(ScreenHeight));
		L.RegFunction("SetFUI3DObjectRotation", new LuaInterface.LuaCSFunction(SetFUI3DObjectRotation));
		L.RegFunction("SetFUI3DObjectPosition", new LuaInterface.LuaCSFunction(SetFUI3DObjectPosition));
		L.RegFunction("SetFUI3DObjectScale", new LuaInterface.LuaCSFunction(SetFUI3DObjectScale));
		L.RegFunction("TweenToPosition", new LuaInterface.LuaCSFunction(TweenToPosition));
		L.RegFunction("CreateUIToPanel", new LuaInterface.LuaCSFunction(CreateUIToPanel));
		L.RegFunction("HidePanel", new LuaInterface.LuaCSFunction(HidePanel));
		L.RegFunction("CreateModelToUIObject", new LuaInterface.LuaCSFunction(CreateModelToUIObject));
		L.RegFunction("RemoveModelFromUIObject", new LuaInterface.LuaCSFunction(RemoveModelFromUIObject));
		L.RegFunction("PlayUI3DObjectAnim", new LuaInterface.LuaCSFunction(PlayUI3DObjectAnim));
		L.RegFunction("GetFirstChildInGList", new LuaInterface.LuaCSFunction(GetFirstChildInGList));
		L.RegFunction("ShowFps", new LuaInterface.LuaCSFunction(ShowFps));
		L.RegFunction("HideFps", new LuaInterface.LuaCSFunction(HideFps));
		L.RegFunction("ToVector3", new LuaInterface.LuaCSFunction(ToVector3));
		L.RegFunction("ToVector2", new LuaInterface.LuaCSFunction(ToVector2));
		L.RegFunction("RigidbodyAddForce", new LuaInterface.LuaCSFunction(RigidbodyAddForce));
		L.RegFunction("TweenDORotate", new LuaInterface.LuaCSFunction(TweenDORotate));
		L.RegFunction("TweenCameraDOPosition", new LuaInterface.LuaCSFunction(TweenCameraDOPosition));
		L.RegFunction("TweenDOValue", new LuaInterface.LuaCSFunction(TweenDOValue));
		L.RegFunction("GetVelocityMagnitude", new LuaInterface.LuaCSFunction(GetVelocityMagnitude));
		L.RegFunction("RenderBowlingTexture", new LuaInterface.LuaCSFunction(RenderBowlingTexture));
		// New maps to _CreateUIManager, letting a script call UIManager.New() to get a new
		// instance from the parameterless constructor.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateUIManager));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Both properties get a getter and a setter, so Lua can read and assign TweenValue and
		// _textureDict as if they were plain fields.
		L.RegVar("TweenValue", new LuaInterface.LuaCSFunction(get_TweenValue), new LuaInterface.LuaCSFunction(set_TweenValue));
		L.RegVar("_textureDict", new LuaInterface.LuaCSFunction(get__textureDict), new LuaInterface.LuaCSFunction(set__textureDict));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIManager(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts the values on the stack; for UIManager.New() it is 0, which is the
			// only case the constructor accepts.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UIManager obj = new UIManager();
				// PushObject hands Lua a reference to the new C# object, which then answers every
				// method registered above.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument, e.g. UIManager.New(1), lands here and raises a Lua error instead
				// of building an object.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIManager.New");
			}
		}
		catch (System.Exception e)
		{
			// toluaL_exception turns a C# exception thrown during construction into a Lua error,
			// so it does not unwind through the native Lua call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GlobalToLocal(System.IntPtr L)
	{
		try
		{
			// Three stack values are required because a colon call ui:GlobalToLocal(x, y) puts the
			// UIManager in slot 1 ahead of x and y; any other count raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			// Lua numbers arrive as doubles and are narrowed to float here, so very precise
			// coordinates lose digits before UIManager sees them.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = obj.GlobalToLocal(arg0, arg1);
			// ToLua.Push converts the Vector2 into ToLua's Lua-side vector value, and returning 1
			// makes it the call's single result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// A failure inside UIManager.GlobalToLocal comes back here and is raised as a Lua
			// error carrying the exception, so a script's pcall can catch it.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LocalToGlobal(System.IntPtr L)
	{
		try
		{
			// Same shape as GlobalToLocal: slot 1 is the UIManager, slots 2 and 3 are the
			// coordinates, and the Vector2 result is the only return.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = obj.LocalToGlobal(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LocalToRoot(System.IntPtr L)
	{
		try
		{
			// Receiver plus two numbers; the converted point comes back as one Vector2.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = obj.LocalToRoot(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RootToLocal(System.IntPtr L)
	{
		try
		{
			// Mirror of LocalToRoot, with identical argument checks and a single Vector2 result.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = obj.RootToLocal(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WorldToGRootLocal(System.IntPtr L)
	{
		try
		{
			// Four values: the receiver plus a world x, y and z; the answer is still
			// two-dimensional, a Vector2.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Vector2 o = obj.WorldToGRootLocal(arg0, arg1, arg2);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GRootLocalToWorld(System.IntPtr L)
	{
		try
		{
			// Goes the other way from WorldToGRootLocal: two numbers in, a Vector3 out, so the
			// required count is 3 rather than 4.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector3 o = obj.GRootLocalToWorld(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScreenWidth(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected, so ui:ScreenWidth() passes; any extra argument is
			// rejected by the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			int o = obj.ScreenWidth();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScreenHeight(System.IntPtr L)
	{
		try
		{
			// Same contract as ScreenWidth: receiver only, one integer returned.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			int o = obj.ScreenHeight();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetFUI3DObjectRotation(System.IntPtr L)
	{
		try
		{
			// Five values: receiver, the target GameObject and three floats; a value of another
			// type in slot 2 makes CheckObject raise a Lua error before UIManager is called.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.SetFUI3DObjectRotation(arg0, arg1, arg2, arg3);
			// Returning 0 tells Lua the call yields no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetFUI3DObjectPosition(System.IntPtr L)
	{
		try
		{
			// Same five-value layout as SetFUI3DObjectRotation, with the three floats passed on
			// unchanged and in order.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.SetFUI3DObjectPosition(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetFUI3DObjectScale(System.IntPtr L)
	{
		try
		{
			// Receiver, GameObject and three numbers again; nothing is pushed back.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.SetFUI3DObjectScale(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenToPosition(System.IntPtr L)
	{
		try
		{
			// Four values: receiver, GameObject and two floats; no tween object is returned to
			// Lua, so a script gets no handle from this call.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.TweenToPosition(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUIToPanel(System.IntPtr L)
	{
		try
		{
			// Receiver plus a string argument; the GComponent that UIManager returns is pushed
			// with PushObject, so Lua holds the C# object and can call its registered members.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			FairyGUI.GComponent o = obj.CreateUIToPanel(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HidePanel(System.IntPtr L)
	{
		try
		{
			// luaL_checkboolean requires an actual boolean in slot 3, so passing a number such as
			// 0 for the flag raises a Lua error instead of being read as false.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.HidePanel(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateModelToUIObject(System.IntPtr L)
	{
		try
		{
			// Receiver, GameObject and two strings, all required; the count check rejects a call
			// that omits either string.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.CreateModelToUIObject(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveModelFromUIObject(System.IntPtr L)
	{
		try
		{
			// Receiver, GameObject and one string; nothing is returned.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.RemoveModelFromUIObject(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayUI3DObjectAnim(System.IntPtr L)
	{
		try
		{
			// The overload is picked by stack size alone: ui:PlayUI3DObjectAnim(go, "idle") gives
			// 3 values and the two-argument form, while adding a number gives 4 values and the
			// three-argument form.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				obj.PlayUI3DObjectAnim(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				obj.PlayUI3DObjectAnim(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other count, such as a call with only the GameObject, raises a Lua error
				// naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.PlayUI3DObjectAnim");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFirstChildInGList(System.IntPtr L)
	{
		try
		{
			// Receiver plus a GList; the integer UIManager computes is pushed as the single
			// result.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			FairyGUI.GList arg0 = (FairyGUI.GList)LuaInterface.ToLua.CheckObject<FairyGUI.GList>(L, 2);
			int o = obj.GetFirstChildInGList(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowFps(System.IntPtr L)
	{
		try
		{
			// ShowFps and HideFps take only the receiver and push nothing back.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			obj.ShowFps();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HideFps(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			obj.HideFps();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToVector3(System.IntPtr L)
	{
		try
		{
			// Receiver plus three numbers; the returned Vector3 is pushed as ToLua's Lua-side
			// vector, so ui:ToVector3(1, 2, 3) yields one vector value.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Vector3 o = obj.ToVector3(arg0, arg1, arg2);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToVector2(System.IntPtr L)
	{
		try
		{
			// Two-number counterpart of ToVector3, with a Vector2 result.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = obj.ToVector2(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RigidbodyAddForce(System.IntPtr L)
	{
		try
		{
			// Receiver, GameObject and three floats; nothing is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.RigidbodyAddForce(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenDORotate(System.IntPtr L)
	{
		try
		{
			// Seven values select the six-argument overload; an eighth value, read as a string,
			// selects the overload that takes one more argument.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 7)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
				// The seventh value is truncated to int, so 2.9 becomes 2 and -1.5 becomes -1.
				int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
				obj.TweenDORotate(arg0, arg1, arg2, arg3, arg4, arg5);
				return 0;
			}
			else if (count == 8)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
				int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
				string arg6 = LuaInterface.ToLua.CheckString(L, 8);
				obj.TweenDORotate(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else
			{
				// Counts other than 7 or 8 raise a Lua error naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.TweenDORotate");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenCameraDOPosition(System.IntPtr L)
	{
		try
		{
			// Counts 4, 5 and 6 pick the overloads with zero, one or two trailing strings after
			// the two Vector3 values and the float.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				obj.TweenCameraDOPosition(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				string arg3 = LuaInterface.ToLua.CheckString(L, 5);
				obj.TweenCameraDOPosition(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 6)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				string arg3 = LuaInterface.ToLua.CheckString(L, 5);
				string arg4 = LuaInterface.ToLua.CheckString(L, 6);
				obj.TweenCameraDOPosition(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// Any other count, e.g. 3 values with one vector missing, raises a Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.TweenCameraDOPosition");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenDOValue(System.IntPtr L)
	{
		try
		{
			// Receiver plus two numbers; unlike the other tween calls here, the DG.Tweening.Tween
			// is pushed back as an object, so the script can keep a handle to it.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.Tween o = obj.TweenDOValue(arg0, arg1);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVelocityMagnitude(System.IntPtr L)
	{
		try
		{
			// Receiver plus a GameObject; the float result is pushed with lua_pushnumber and
			// reaches Lua as an ordinary number.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject<UnityEngine.GameObject>(L, 2);
			float o = obj.GetVelocityMagnitude(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RenderBowlingTexture(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Three values call the overload with one GGraph and one GObject; a fourth value,
			// another GObject, selects the overload that takes both GObjects.
			if (count == 3)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				FairyGUI.GGraph arg0 = (FairyGUI.GGraph)LuaInterface.ToLua.CheckObject<FairyGUI.GGraph>(L, 2);
				FairyGUI.GObject arg1 = (FairyGUI.GObject)LuaInterface.ToLua.CheckObject<FairyGUI.GObject>(L, 3);
				obj.RenderBowlingTexture(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				UIManager obj = (UIManager)LuaInterface.ToLua.CheckObject<UIManager>(L, 1);
				FairyGUI.GGraph arg0 = (FairyGUI.GGraph)LuaInterface.ToLua.CheckObject<FairyGUI.GGraph>(L, 2);
				FairyGUI.GObject arg1 = (FairyGUI.GObject)LuaInterface.ToLua.CheckObject<FairyGUI.GObject>(L, 3);
				FairyGUI.GObject arg2 = (FairyGUI.GObject)LuaInterface.ToLua.CheckObject<FairyGUI.GObject>(L, 4);
				obj.RenderBowlingTexture(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Counts other than 3 or 4 raise a Lua error naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.RenderBowlingTexture");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TweenValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Property accessors skip the count and type checks: a nil receiver leaves o null, a
			// non-UIManager value makes the cast throw, and either way the catch reports a nil
			// index of TweenValue.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIManager obj = (UIManager)o;
			float ret = obj.TweenValue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TweenValue on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_TweenValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIManager obj = (UIManager)o;
			// Unlike the receiver, the new value is checked: a non-number in slot 2 raises a Lua
			// error and leaves TweenValue unchanged.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.TweenValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TweenValue on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get__textureDict(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The getter pushes the dictionary with PushObject, so Lua sees the C#
			// Dictionary<string, NTexture> object rather than a Lua table.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIManager obj = (UIManager)o;
			System.Collections.Generic.Dictionary<string, FairyGUI.NTexture> ret = obj._textureDict;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index _textureDict on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set__textureDict(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIManager obj = (UIManager)o;
			// The replacement must be a Dictionary<string, NTexture>; a value of another type
			// raises a Lua error before the field changes.
			System.Collections.Generic.Dictionary<string, FairyGUI.NTexture> arg0 = (System.Collections.Generic.Dictionary<string, FairyGUI.NTexture>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.Dictionary<string, FairyGUI.NTexture>>(L, 2);
			// Assignment replaces the dictionary object itself; entries in the old one are not
			// carried over.
			obj._textureDict = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index _textureDict on a nil value");
		}
	}
}
