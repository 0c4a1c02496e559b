/*
 * Exposes the FightManager class to Lua scripts through the ToLua binding layer. Register builds
 * the Lua class table once, mapping each Lua-visible name to a static callback in this class;
 * after that, every Lua call such as fm:CreateFightMember(...) enters one of these callbacks with
 * the raw Lua state pointer. Each callback reads the receiver from stack slot 1 and its arguments
 * from slots 2 onward, converts them to C# types, forwards them to the matching FightManager
 * method, pushes any result and returns how many values it pushed. Methods with optional
 * parameters are dispatched purely on stack size, with fixed defaults filled in for absent
 * trailing arguments. A C# exception is turned into a Lua error instead of escaping into native
 * code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds no state of its own. It is a static set of entry points that Lua can reach only after
/// Register has run against a LuaState, and every callback reads and writes only the Lua stack it
/// is handed.
/// </summary>
public class FightManagerWrap
{
	/// <summary>
	/// Must run while the LuaState is being set up and before any script touches FightManager;
	/// until then none of these names exist on the Lua side. Each string is the exact name Lua code
	/// uses, so renaming a string changes the script API even though the C# method stays the same.
	/// Every callback named here must match a static method below, or the class will not compile.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the FightManager class table and names Singleton<FightManager> as its base, so Lua
		// lookups of members not registered here go to the base type's binding. Every RegFunction
		// call that follows attaches to this open table until EndClass closes it.
		L.BeginClass(typeof(FightManager), typeof(Singleton<FightManager>));
		// Except for New and __tostring, each callback expects the instance in slot 1. Lua must
		// call it with colon syntax (fm:GetFightPosition()) or pass the instance explicitly as the
		// first argument; with a plain dot call every argument shifts down one slot, and the count
		// and type checks fail.
		L.RegFunction("GetFightPosition", new LuaCSFunction(GetFightPosition));
		L.RegFunction("ExitApplication", new LuaCSFunction(ExitApplication));
		L.RegFunction("Print", new LuaCSFunction(Print));
		L.RegFunction("InitSandbox", new LuaCSFunction(InitSandbox));
		L.RegFunction("GetSandbox", new LuaCSFunction(GetSandbox));
		L.RegFunction("SetSandboxCanTouch", new LuaCSFunction(SetSandboxCanTouch));
		L.RegFunction("InitSandboxCamPos", new LuaCSFunction(InitSandboxCamPos));
		L.RegFunction("LoadScene", new LuaCSFunction(LoadScene));
		L.RegFunction("InitScene", new LuaCSFunction(InitScene));
		L.RegFunction("GetLastSceneName", new LuaCSFunction(GetLastSceneName));
		L.RegFunction("OpenShadowProjector", new LuaCSFunction(OpenShadowProjector));
		L.RegFunction("CloseShadowProjector", new LuaCSFunction(CloseShadowProjector));
		L.RegFunction("ReleaseScene", new LuaCSFunction(ReleaseScene));
		L.RegFunction("GetScene", new LuaCSFunction(GetScene));
		L.RegFunction("GetSceneChild", new LuaCSFunction(GetSceneChild));
		L.RegFunction("GetSceneAnimator", new LuaCSFunction(GetSceneAnimator));
		L.RegFunction("CreateFightMember", new LuaCSFunction(CreateFightMember));
		L.RegFunction("CreateFightBowling", new LuaCSFunction(CreateFightBowling));
		L.RegFunction("CreateFightEffect", new LuaCSFunction(CreateFightEffect));
		L.RegFunction("CreateCameraEffect", new LuaCSFunction(CreateCameraEffect));
		L.RegFunction("CreateLoopEffect", new LuaCSFunction(CreateLoopEffect));
		L.RegFunction("StopLoopEffect", new LuaCSFunction(StopLoopEffect));
		L.RegFunction("CreateFightObstacle", new LuaCSFunction(CreateFightObstacle));
		L.RegFunction("CreateCustomFightObstacle", new LuaCSFunction(CreateCustomFightObstacle));
		L.RegFunction("CreateFightCoin", new LuaCSFunction(CreateFightCoin));
		L.RegFunction("CreateFightCoinModel", new LuaCSFunction(CreateFightCoinModel));
		L.RegFunction("CreateTriggerObstacle", new LuaCSFunction(CreateTriggerObstacle));
		L.RegFunction("CreateFightProp", new LuaCSFunction(CreateFightProp));
		L.RegFunction("SetCameraSpeed", new LuaCSFunction(SetCameraSpeed));
		L.RegFunction("InitHallUICtrl", new LuaCSFunction(InitHallUICtrl));
		L.RegFunction("SetMapMain", new LuaCSFunction(SetMapMain));
		L.RegFunction("GetMapDayOrNight", new LuaCSFunction(GetMapDayOrNight));
		L.RegFunction("SetCameraPos", new LuaCSFunction(SetCameraPos));
		L.RegFunction("SetCameraOffset", new LuaCSFunction(SetCameraOffset));
		L.RegFunction("SetCameraEulerAngles", new LuaCSFunction(SetCameraEulerAngles));
		L.RegFunction("GetCameraCtrl", new LuaCSFunction(GetCameraCtrl));
		L.RegFunction("SetCameraFollowVector", new LuaCSFunction(SetCameraFollowVector));
		L.RegFunction("GetMainCamera", new LuaCSFunction(GetMainCamera));
		L.RegFunction("GetMainCameraRoot", new LuaCSFunction(GetMainCameraRoot));
		L.RegFunction("ShakeCamera", new LuaCSFunction(ShakeCamera));
		L.RegFunction("GetCamera", new LuaCSFunction(GetCamera));
		L.RegFunction("PlayBackgroundMusic", new LuaCSFunction(PlayBackgroundMusic));
		L.RegFunction("GetFightMember", new LuaCSFunction(GetFightMember));
		L.RegFunction("GetFightBowling", new LuaCSFunction(GetFightBowling));
		L.RegFunction("SetCameraMemberPos", new LuaCSFunction(SetCameraMemberPos));
		L.RegFunction("InitSceneShadowProjector", new LuaCSFunction(InitSceneShadowProjector));
		L.RegFunction("SetCameraInitPos", new LuaCSFunction(SetCameraInitPos));
		L.RegFunction("StopSceneShadowProjectorFollow", new LuaCSFunction(StopSceneShadowProjectorFollow));
		L.RegFunction("SceneShadowProjectorFollow", new LuaCSFunction(SceneShadowProjectorFollow));
		L.RegFunction("DelFightMember", new LuaCSFunction(DelFightMember));
		L.RegFunction("DelFightBowling", new LuaCSFunction(DelFightBowling));
		L.RegFunction("DelFightObstacle", new LuaCSFunction(DelFightObstacle));
		L.RegFunction("DelFightEffect", new LuaCSFunction(DelFightEffect));
		L.RegFunction("IsGameStart", new LuaCSFunction(IsGameStart));
		L.RegFunction("SetGameState", new LuaCSFunction(SetGameState));
		L.RegFunction("Release", new LuaCSFunction(Release));
		L.RegFunction("ScenePathScan", new LuaCSFunction(ScenePathScan));
		L.RegFunction("OverlapMemberInSphere", new LuaCSFunction(OverlapMemberInSphere));
		L.RegFunction("DoShakePosition", new LuaCSFunction(DoShakePosition));
		L.RegFunction("CameraShake", new LuaCSFunction(CameraShake));
		L.RegFunction("DoMoveToPosition", new LuaCSFunction(DoMoveToPosition));
		L.RegFunction("SetDoMoveToPosition", new LuaCSFunction(SetDoMoveToPosition));
		L.RegFunction("DoRotate", new LuaCSFunction(DoRotate));
		L.RegFunction("MouseToWorldPosition", new LuaCSFunction(MouseToWorldPosition));
		L.RegFunction("CreateGameObject", new LuaCSFunction(CreateGameObject));
		L.RegFunction("SetParent", new LuaCSFunction(SetParent));
		L.RegFunction("SetParentByObj", new LuaCSFunction(SetParentByObj));
		L.RegFunction("DestoryGameObject", new LuaCSFunction(DestoryGameObject));
		L.RegFunction("SetGameObjectPosition", new LuaCSFunction(SetGameObjectPosition));
		L.RegFunction("SetGameObjectLocalPosition", new LuaCSFunction(SetGameObjectLocalPosition));
		L.RegFunction("SetGameObjectRotation", new LuaCSFunction(SetGameObjectRotation));
		L.RegFunction("GetDistance", new LuaCSFunction(GetDistance));
		L.RegFunction("GetUIPanel", new LuaCSFunction(GetUIPanel));
		L.RegFunction("SetUIPosition", new LuaCSFunction(SetUIPosition));
		L.RegFunction("TryLoadVideo", new LuaCSFunction(TryLoadVideo));
		L.RegFunction("TryWatchVideo", new LuaCSFunction(TryWatchVideo));
		L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
		L.RegFunction("GetCollectNode", new LuaCSFunction(GetCollectNode));
		L.RegFunction("SetUIObjToGRoot", new LuaCSFunction(SetUIObjToGRoot));
		L.RegFunction("UnloadRes", new LuaCSFunction(UnloadRes));
		L.RegFunction("LoadBundle", new LuaCSFunction(LoadBundle));
		L.RegFunction("UnloadBundle", new LuaCSFunction(UnloadBundle));
		L.RegFunction("OpenShadow", new LuaCSFunction(OpenShadow));
		L.RegFunction("CloseShadow", new LuaCSFunction(CloseShadow));
		// New is the only entry that does not take an instance in slot 1. It maps to
		// _CreateFightManager and accepts no arguments at all, so it is called as
		// FightManager.New().
		L.RegFunction("New", _CreateFightManager);
		// Routes Lua's tostring(instance) and string concatenation of an instance to ToLua's
		// shared __tostring handler instead of a method in this class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Closes the table opened by BeginClass; a RegFunction placed after this line would not
		// attach to FightManager.
		L.EndClass();
	}

	/// <summary>
	/// Lua-side constructor. The stack holds only what Lua passed, so a count of 0 means
	/// FightManager.New() was called with nothing; that branch builds a new object with the
	/// parameterless constructor and pushes it as the single return value. Any argument at all
	/// takes the error branch, including an accidental colon call that passes a receiver. The
	/// MonoPInvokeCallback attribute, repeated on every callback here, lets native Lua call these
	/// static methods on ahead-of-time compiled platforms, where a plain managed delegate could not
	/// be invoked from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightManager(IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on this call's stack frame, which for a
			// Lua-called function is exactly the number of arguments supplied.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightManager obj = new FightManager();
				// The return value 1 below tells Lua that exactly one pushed value, the new
				// instance, is the call's result; returning a different number would hand Lua the
				// wrong stack values.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightManager.New");
			}
		}
		catch(Exception e)
		{
			// Every callback ends with this catch. A C# exception must not unwind through the
			// native Lua frames, so it is passed to ToLua, which raises it as a Lua error with the
			// exception's message; the callback returns whatever that call yields.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Binding for a call with no extra arguments. The C# method is invoked only for its effect:
	/// the callback returns 0, so Lua receives no values even if the C# method returns one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightPosition(IntPtr L)
	{
		try
		{
			// The count includes the receiver in slot 1, so 1 here means zero real arguments;
			// fm:GetFightPosition(5) has two values and raises a Lua error before FightManager is
			// touched.
			ToLua.CheckArgsCount(L, 1);
			// Raises a Lua error if slot 1 is nil or not a FightManager, which is what a dot call
			// without an explicit instance produces.
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.GetFightPosition();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same no-argument shape as GetFightPosition: the count must be exactly 1, the receiver is
	/// type-checked, the call is forwarded, and Lua gets nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitApplication(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.ExitApplication();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding. Any value the C# Print method produces is not passed back to Lua,
	/// because the callback returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Print(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.Print();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is converted with CheckStringArray into a System.String[], so Lua passes a table of
	/// strings, for example {"a", "b"} arriving as a two-element array. The GameObject that
	/// InitSandbox returns is pushed as the one result value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSandbox(IntPtr L)
	{
		try
		{
			// Count 2 is the receiver plus the single array argument; passing the strings as
			// separate Lua arguments instead of one table gives a larger count and fails here.
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			UnityEngine.GameObject o = obj.InitSandbox(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads slot 2 as a Lua number and casts it to int, which truncates toward zero: 2.9 becomes 2
	/// and -2.9 becomes -2, so scripts should pass whole numbers. A number beyond the int range
	/// does not raise an error here; C#'s default unchecked conversion gives an unspecified int
	/// instead. The resulting GameObject is returned as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSandbox(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject o = obj.GetSandbox(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Chooses between two C# overloads by stack size alone: 2 values means receiver plus a
	/// boolean, 3 values means receiver, string and boolean. Types play no part in the choice, so
	/// fm:SetSandboxCanTouch("x") still takes the 2-value branch and fails in luaL_checkboolean
	/// instead of reaching the string overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSandboxCanTouch(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				// luaL_checkboolean requires an actual Lua boolean in slot 2, so nil or a number
				// raises a Lua error here.
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetSandboxCanTouch(arg0);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.SetSandboxCanTouch(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other count, such as 1 or 4, raises a Lua error that names the method, and
				// nothing is called on the FightManager.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.SetSandboxCanTouch");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding that only forwards the call; Lua gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSandboxCamPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.InitSandboxCamPos();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a Lua table convertible to a string array, which is handed to LoadScene in a
	/// single call. LoadScene, InitScene and ReleaseScene all share this one-array shape, so a
	/// script passes the same kind of table to each.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.LoadScene(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same one-array argument handling as LoadScene. The call returns nothing to Lua, so any
	/// result has to be fetched afterwards through GetScene or GetLastSceneName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.InitScene(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the C# string with lua_pushstring, so Lua receives a native Lua string instead of a
	/// wrapped C# object and can compare or concatenate it directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLastSceneName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String o = obj.GetLastSceneName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding paired with CloseShadowProjector below; both only forward the call and
	/// return nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenShadowProjector(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.OpenShadowProjector();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counterpart of OpenShadowProjector with the same single-receiver check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseShadowProjector(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.CloseShadowProjector();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a string array in slot 2, like LoadScene, and forwards it unchanged; no value comes
	/// back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.ReleaseScene(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Requires a string in slot 2 and returns the GameObject from GetScene as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.GetScene(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Requires exactly two strings after the receiver, forwarded in slot order: slot 2 becomes the
	/// first parameter and slot 3 the second. Swapping them in Lua raises no error, since both are
	/// strings; the C# method simply receives them reversed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSceneChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			UnityEngine.GameObject o = obj.GetSceneChild(arg0, arg1);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two overloads selected by count: 2 values passes only the GameObject, 3 values adds a
	/// string. Slot 2 is checked against typeof(GameObject), so a component or any other userdata
	/// there raises a Lua error. The Animator is returned as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSceneAnimator(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				UnityEngine.Animator o = obj.GetSceneAnimator(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.String arg1 = ToLua.CheckString(L, 3);
				UnityEngine.Animator o = obj.GetSceneAnimator(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.GetSceneAnimator");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Fixed-length creator taking exactly nine stack values: the receiver, an int, a string and
	/// six floats, all required. Slot 2 goes through the truncating int cast, so 7.8 arrives as 7,
	/// and slots 4 to 9 are narrowed from Lua's double to float, which can lose precision on very
	/// large or finely fractional values. The new FightMember is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightMember(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 9);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
			System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
			// All slots are read and checked before this call, so a wrong type in any slot raises
			// an error before anything is created.
			FightMember o = obj.CreateFightMember(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Fixed six values: receiver, int, string and three floats. Unlike the obstacle and effect
	/// creators below there are no optional trailing arguments, so leaving out a float is an error,
	/// not a zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightBowling(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			FightBowling o = obj.CreateFightBowling(arg0,arg1,arg2,arg3,arg4);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Fixed nine values: receiver, name string, six floats and a closing string in slot 9.
	/// CreateCameraEffect accepts this same shape but also lets the floats and the final string be
	/// left off.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightEffect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 9);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
			System.String arg7 = ToLua.CheckString(L, 9);
			FightEffect o = obj.CreateFightEffect(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 2 to 9 stack values. The string in slot 2 is required; up to six floats may follow,
	/// and any that are absent are passed as 0. Counts 2 to 8 call the seven-parameter form; only
	/// count 9, which adds a string in slot 9, reaches the eight-parameter form. For example
	/// fm:CreateCameraEffect("x", 1.5, 2) has 4 values and calls CreateCameraEffect("x", 1.5, 2, 0,
	/// 0, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCameraEffect(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The branches repeat one another and differ only in how many floats are read before
			// the zeros begin; adding a parameter to the C# method means adding a branch and
			// extending the zero-filled calls in every earlier branch.
			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightEffect o = obj.CreateCameraEffect(arg0,0,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.String arg7 = ToLua.CheckString(L, 9);
				FightEffect o = obj.CreateCameraEffect(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Counts below 2 or above 9 end here with a Lua error and no effect is created.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateCameraEffect");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same layout as counts 2 to 8 of CreateCameraEffect: a name string, then up to six floats
	/// defaulting to 0. For example 3 values call CreateLoopEffect(name, a, 0, 0, 0, 0, 0). There
	/// is no nine-value form, so adding a trailing string raises the invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateLoopEffect(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightEffect o = obj.CreateLoopEffect(arg0,0,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,arg2,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightEffect o = obj.CreateLoopEffect(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateLoopEffect");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The boolean in slot 3 is optional; with only the string the call passes false. Both branches
	/// push the FightEffect returned by StopLoopEffect, so Lua gets one value back either way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopLoopEffect(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightEffect o = obj.StopLoopEffect(arg0,false);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				FightEffect o = obj.StopLoopEffect(arg0,arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.StopLoopEffect");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 3 to 10 values. Slot 2 is an int and slot 3 a string, both required; slots 4 to 9
	/// hold up to six optional floats that default to 0, and slot 10 is an optional string that
	/// defaults to "Obstacle". For instance 6 values call CreateFightObstacle(arg0, arg1, a, b, c,
	/// 0, 0, 0, "Obstacle"). These defaults are written into the calls here, so Lua callers keep
	/// getting them even if the C# method's own parameter defaults change.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightObstacle(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				// The int cast truncates toward zero in every branch, so 4.6 in slot 2 reaches
				// CreateFightObstacle as 4.
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,0,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,arg4,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,arg4,arg5,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 10)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				// Only the full ten-value form lets Lua replace the "Obstacle" string, and only
				// after all six floats are given.
				System.String arg8 = ToLua.CheckString(L, 10);
				FightObstacle o = obj.CreateFightObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateFightObstacle");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps an existing GameObject from slot 3 instead of creating one by name. Both the int in
	/// slot 2 and the object are required, and anything other than a GameObject in slot 3 raises a
	/// Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCustomFightObstacle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			FightObstacle o = obj.CreateCustomFightObstacle(arg0,arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counts 2 to 8: a required string followed by up to six floats, with absent floats sent as 0.
	/// Example: fm:CreateFightCoin(name, x) has 3 values and calls CreateFightCoin(name, x, 0, 0,
	/// 0, 0, 0). The resulting FightCoin is pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightCoin(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightCoin o = obj.CreateFightCoin(arg0,0,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,arg2,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightCoin o = obj.CreateFightCoin(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateFightCoin");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same argument handling and defaults as CreateFightCoin, and it also returns a FightCoin;
	/// only the C# method that receives the arguments differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightCoinModel(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightCoin o = obj.CreateFightCoinModel(arg0,0,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,0,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,arg2,0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightCoin o = obj.CreateFightCoinModel(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateFightCoinModel");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The widest binding, accepting 3 to 13 values. Its order differs from CreateFightObstacle:
	/// here slot 2 is the string and slot 3 the int. Up to nine floats follow in slots 4 to 12,
	/// each defaulting to 0, and slot 13 is an optional string defaulting to "Obstacle". Example: 7
	/// values supply four floats, so the call is CreateTriggerObstacle(s, n, a, b, c, d, 0, 0, 0,
	/// 0, 0, "Obstacle"), five zeros before the string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateTriggerObstacle(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				// The int is read from slot 3 here, the reverse of CreateFightObstacle; swapping
				// the two Lua arguments puts the wrong type in each slot.
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,0,0,0,0,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,0,0,0,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,0,0,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,0,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,0,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,0,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,0,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 10)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,0,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 11)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				System.Single arg9 = (float)LuaDLL.luaL_checknumber(L, 11);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9,0,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 12)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				System.Single arg9 = (float)LuaDLL.luaL_checknumber(L, 11);
				System.Single arg10 = (float)LuaDLL.luaL_checknumber(L, 12);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9,arg10,"Obstacle");
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 13)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				System.Single arg9 = (float)LuaDLL.luaL_checknumber(L, 11);
				System.Single arg10 = (float)LuaDLL.luaL_checknumber(L, 12);
				// As in the other creators, the trailing string can be set only after every float
				// slot before it is filled.
				System.String arg11 = ToLua.CheckString(L, 13);
				FightObstacle o = obj.CreateTriggerObstacle(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9,arg10,arg11);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Counts below 3 or above 13 reach this error and no obstacle is created.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateTriggerObstacle");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counts 2 to 5: a string, then up to three floats that default to 0. For example 4 values
	/// call CreateFightProp(name, a, b, 0). The FightProp is returned as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFightProp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				FightProp o = obj.CreateFightProp(arg0,0,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				FightProp o = obj.CreateFightProp(arg0,arg1,0,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				FightProp o = obj.CreateFightProp(arg0,arg1,arg2,0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				FightProp o = obj.CreateFightProp(arg0,arg1,arg2,arg3);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateFightProp");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one float; the Lua number is narrowed from double to float before it reaches
	/// SetCameraSpeed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraSpeed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetCameraSpeed(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string in slot 2 and forwards it; nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitHallUICtrl(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.InitHallUICtrl(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a real Lua boolean; luaL_checkboolean checks the type, so nil is not read as
	/// false and raises a Lua error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMapMain(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetMapMain(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the int result with lua_pushinteger. Lua treats 0 as true in a condition, so scripts
	/// must compare the returned number instead of testing it directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMapDayOrNight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 o = obj.GetMapDayOrNight();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exactly three floats in slots 2 to 4, passed in order as the first, second and third
	/// parameters; none are optional, so a Lua call with two numbers fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetCameraPos(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same three-required-floats shape as SetCameraPos, forwarded in slot order to
	/// SetCameraOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraOffset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetCameraOffset(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three required floats forwarded in slot order; like the other camera setters it returns
	/// nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraEulerAngles(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetCameraEulerAngles(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the CameraCtrl from the FightManager as one value, giving Lua direct access to that
	/// object's own bound members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCameraCtrl(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			CameraCtrl o = obj.GetCameraCtrl();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read with ToVector3, so Lua passes one Vector3 value, not three separate numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraFollowVector(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.SetCameraFollowVector(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The C# method returns a UnityEngine.Rect, which PushValue sends to Lua as a struct value;
	/// since Rect is a value type, Lua holds a copy, and changing it does not affect anything on
	/// the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.Rect o = obj.GetMainCamera();
			ToLua.PushValue(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the GameObject from GetMainCameraRoot as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainCameraRoot(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.GameObject o = obj.GetMainCameraRoot();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Parameterless shake. CameraShake and DoShakePosition below expose shaking with optional
	/// arguments instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShakeCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.ShakeCamera();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the UnityEngine.Camera from GetCamera as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.Camera o = obj.GetCamera();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Both arguments are required: a string in slot 2 and a real boolean in slot 3; nothing is
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayBackgroundMusic(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.PlayBackgroundMusic(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Looks up by a string key in slot 2 and returns the FightMember. Keys differ by kind: members
	/// are fetched and deleted by string, while bowling, obstacles and effects use int keys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightMember(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			FightMember o = obj.GetFightMember(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Looks up by int, truncated from the Lua number, so 3.7 fetches the same FightBowling as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightBowling(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			FightBowling o = obj.GetFightBowling(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read with ToVector3 like SetCameraFollowVector; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraMemberPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.SetCameraMemberPos(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding; SceneShadowProjectorFollow and StopSceneShadowProjectorFollow below act
	/// on the same feature and report a result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSceneShadowProjector(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.InitSceneShadowProjector();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding that only forwards the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraInitPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.SetCameraInitPos();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the bool result with lua_pushboolean, so Lua can branch on it directly, unlike the
	/// int results of IsGameStart and GetMapDayOrNight.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSceneShadowProjectorFollow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Boolean o = obj.StopSceneShadowProjectorFollow();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as StopSceneShadowProjectorFollow: no arguments, one boolean returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SceneShadowProjectorFollow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Boolean o = obj.SceneShadowProjectorFollow();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Deletes by the same string key that GetFightMember uses; nothing is returned, so Lua cannot
	/// tell from this call whether anything was removed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelFightMember(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DelFightMember(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Int key, truncated toward zero like every int slot here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelFightBowling(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.DelFightBowling(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Int key in slot 2, forwarded after truncation; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelFightObstacle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.DelFightObstacle(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same int-key shape as DelFightObstacle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelFightEffect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.DelFightEffect(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns an int through lua_pushinteger. Because only nil and false are false in Lua, if
	/// fm:IsGameStart() then is true even for 0; scripts have to compare the number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGameStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 o = obj.IsGameStart();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one int, truncated from the Lua number, and forwards it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetGameState(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding; it only forwards the call and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.Release();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One int argument in slot 2, truncated toward zero before forwarding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScenePathScan(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ScenePathScan(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four required floats in slots 2 to 5, forwarded in order. The List&lt;int&gt; result is
	/// pushed as a C# object, not converted into a Lua table, so Lua code works with it through the
	/// list's bound members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OverlapMemberInSphere(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Collections.Generic.List<System.Int32> o = obj.OverlapMemberInSphere(arg0,arg1,arg2,arg3);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 2 to 9 values. The GameObject in slot 2 is required; slots 3 to 6 are floats
	/// defaulting to 1, slot 7 an int defaulting to 10, slot 8 a float defaulting to 90 and slot 9
	/// a boolean defaulting to true. Example: 4 values call DoShakePosition(go, a, b, 1, 1, 10, 90,
	/// true). These defaults are not zeros, unlike the creator bindings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoShakePosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.DoShakePosition(arg0,1,1,1,1,10,90,true);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.DoShakePosition(arg0,arg1,1,1,1,10,90,true);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.DoShakePosition(arg0,arg1,arg2,1,1,10,90,true);
				return 0;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.DoShakePosition(arg0,arg1,arg2,arg3,1,10,90,true);
				return 0;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.DoShakePosition(arg0,arg1,arg2,arg3,arg4,10,90,true);
				return 0;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				// Slot 7 is read as an int, not a float, so a fractional value there is truncated,
				// for example 12.5 arriving as 12.
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				obj.DoShakePosition(arg0,arg1,arg2,arg3,arg4,arg5,90,true);
				return 0;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				obj.DoShakePosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6,true);
				return 0;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Boolean arg7 = LuaDLL.luaL_checkboolean(L, 9);
				obj.DoShakePosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.DoShakePosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 1 to 8 values, so fm:CameraShake() alone is valid and calls CameraShake(1, 1, 1, 1,
	/// 10, 90, true). The defaults match DoShakePosition without the GameObject, which shifts every
	/// slot down by one. Example: 6 values give four floats and an int, calling CameraShake(a, b,
	/// c, d, n, 90, true).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CameraShake(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				obj.CameraShake(1,1,1,1,10,90,true);
				return 0;
			}
			else if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.CameraShake(arg0,1,1,1,10,90,true);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.CameraShake(arg0,arg1,1,1,10,90,true);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.CameraShake(arg0,arg1,arg2,1,10,90,true);
				return 0;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.CameraShake(arg0,arg1,arg2,arg3,10,90,true);
				return 0;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				// This slot is an int and is truncated, matching slot 7 in DoShakePosition.
				System.Int32 arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				obj.CameraShake(arg0,arg1,arg2,arg3,arg4,90,true);
				return 0;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Int32 arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.CameraShake(arg0,arg1,arg2,arg3,arg4,arg5,true);
				return 0;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Int32 arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Boolean arg6 = LuaDLL.luaL_checkboolean(L, 8);
				obj.CameraShake(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CameraShake");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 6 to 10 values: a GameObject and four floats are required, and up to four more
	/// floats default to 0. Example: 7 values call DoMoveToPosition(go, a, b, c, d, e, 0, 0, 0).
	/// The returned Vector3 is pushed to Lua as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoMoveToPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				UnityEngine.Vector3 o = obj.DoMoveToPosition(arg0,arg1,arg2,arg3,arg4,0,0,0,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				UnityEngine.Vector3 o = obj.DoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,0,0,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				UnityEngine.Vector3 o = obj.DoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6,0,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				UnityEngine.Vector3 o = obj.DoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 10)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				UnityEngine.Vector3 o = obj.DoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.DoMoveToPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 5 to 8 values: a GameObject and three floats are required, and up to three more
	/// floats default to 0. For example 6 values call SetDoMoveToPosition(go, a, b, c, d, 0, 0). A
	/// Vector3 result is pushed, as in DoMoveToPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDoMoveToPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				UnityEngine.Vector3 o = obj.SetDoMoveToPosition(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				UnityEngine.Vector3 o = obj.SetDoMoveToPosition(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				UnityEngine.Vector3 o = obj.SetDoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				UnityEngine.Vector3 o = obj.SetDoMoveToPosition(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.SetDoMoveToPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 7 to 9 values: a GameObject, four floats and an int are required; slot 8 is an
	/// optional int defaulting to 1 and slot 9 an optional callback defaulting to null. With 8
	/// values no completion callback is passed, and only the nine-value form lets Lua supply one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoRotate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				obj.DoRotate(arg0,arg1,arg2,arg3,arg4,arg5,1,null);
				return 0;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				System.Int32 arg6 = (int)LuaDLL.luaL_checknumber(L, 8);
				obj.DoRotate(arg0,arg1,arg2,arg3,arg4,arg5,arg6,null);
				return 0;
			}
			else if (count == 9)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Int32 arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				System.Int32 arg6 = (int)LuaDLL.luaL_checknumber(L, 8);
				// Converts the Lua function in slot 9 into a DOTween TweenCallback delegate;
				// anything other than a function raises a Lua error here.
				DG.Tweening.TweenCallback arg7 = (DG.Tweening.TweenCallback)ToLua.CheckDelegate<DG.Tweening.TweenCallback>(L, 9);
				obj.DoRotate(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.DoRotate");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With no argument the string "CanWalk" is passed; with one, the Lua string replaces it.
	/// Either way the Vector3 result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseToWorldPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.Vector3 o = obj.MouseToWorldPosition("CanWalk");
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.Vector3 o = obj.MouseToWorldPosition(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.MouseToWorldPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counts 2 to 8: a required string followed by up to six floats that default to 0. For example
	/// 4 values call CreateGameObject(name, a, b, 0, 0, 0, 0). The GameObject result is returned as
	/// one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateGameObject(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,0,0,0,0,0,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,0,0,0,0,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,arg2,0,0,0,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,arg2,arg3,0,0,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 6)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,arg2,arg3,arg4,0,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 7)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,arg2,arg3,arg4,arg5,0);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 8)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				UnityEngine.GameObject o = obj.CreateGameObject(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.CreateGameObject");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a string in slot 2 and a GameObject in slot 3; SetParentByObj below takes GameObjects
	/// in both slots instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			obj.SetParent(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Both slots must hold GameObjects, checked in slot order; slot 2 becomes the first parameter
	/// and slot 3 the second.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParentByObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			obj.SetParentByObj(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The float in slot 3 is optional and defaults to 0, so fm:DestoryGameObject(go) calls
	/// DestoryGameObject(go, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestoryGameObject(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.DestoryGameObject(arg0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.DestoryGameObject(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.DestoryGameObject");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counts 2 to 5: a GameObject, then up to three floats defaulting to 0. For example
	/// fm:SetGameObjectPosition(go, 5) calls SetGameObjectPosition(go, 5, 0, 0), so omitted
	/// coordinates are sent as 0 and not left unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.SetGameObjectPosition(arg0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetGameObjectPosition(arg0,arg1,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetGameObjectPosition(arg0,arg1,arg2,0);
				return 0;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.SetGameObjectPosition(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.SetGameObjectPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same count-based zero filling as SetGameObjectPosition, forwarded to
	/// SetGameObjectLocalPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectLocalPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.SetGameObjectLocalPosition(arg0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetGameObjectLocalPosition(arg0,arg1,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetGameObjectLocalPosition(arg0,arg1,arg2,0);
				return 0;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.SetGameObjectLocalPosition(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.SetGameObjectLocalPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same zero filling again: passing only the GameObject sends (go, 0, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectRotation(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.SetGameObjectRotation(arg0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetGameObjectRotation(arg0,arg1,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetGameObjectRotation(arg0,arg1,arg2,0);
				return 0;
			}
			else if (count == 5)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.SetGameObjectRotation(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.SetGameObjectRotation");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Six required floats in slots 2 to 7, forwarded in order. The float result is pushed with
	/// lua_pushnumber, widening it to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDistance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			System.Single o = obj.GetDistance(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Requires a GameObject in slot 2 and returns the FairyGUI GComponent that GetUIPanel
	/// produces.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIPanel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			FairyGUI.GComponent o = obj.GetUIPanel(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a FairyGUI GComponent, such as one returned by GetUIPanel, followed by three
	/// required floats in slot order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			FairyGUI.GComponent arg0 = (FairyGUI.GComponent)ToLua.CheckObject<FairyGUI.GComponent>(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			obj.SetUIPosition(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and forwards it; nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryLoadVideo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.TryLoadVideo(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Six values exactly: three ints in slots 2 to 4, each truncated from the Lua number, then two
	/// strings in slots 5 and 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryWatchVideo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			obj.TryWatchVideo(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The float in slot 4 is optional and defaults to 100, so fm:PlayAnimation(go, name) calls
	/// PlayAnimation(go, name, 100).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimation(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.String arg1 = ToLua.CheckString(L, 3);
				obj.PlayAnimation(arg0,arg1,100);
				return 0;
			}
			else if (count == 4)
			{
				FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.PlayAnimation(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightManager.PlayAnimation");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a GameObject and a string and returns the GameObject from GetCollectNode as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCollectNode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = ToLua.CheckString(L, 3);
			UnityEngine.GameObject o = obj.GetCollectNode(arg0,arg1);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding that only forwards the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIObjToGRoot(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.SetUIObjToGRoot();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding; returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadRes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.UnloadRes();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string in slot 2; LoadBundle and UnloadBundle share this shape and neither returns
	/// a value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.LoadBundle(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same single-string shape as LoadBundle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.UnloadBundle(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No-argument binding, separate from OpenShadowProjector; it forwards only to OpenShadow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenShadow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.OpenShadow();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counterpart of OpenShadow with the same single-receiver check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseShadow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightManager obj = (FightManager)ToLua.CheckObject<FightManager>(L, 1);
			obj.CloseShadow();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
