/*
 * Exposes FightObstacle to Lua through ToLua. Register fills a Lua class table with static
 * callbacks. Each callback reads its arguments off the Lua stack, type-checks them, calls the
 * matching C# method and pushes any result back. Every bound instance method expects the
 * FightObstacle itself in stack slot 1 (the self of a Lua colon call), so real arguments start at
 * slot 2. Several callbacks dispatch on the argument count and fill missing trailing values with
 * fixed defaults. Every callback catches C# exceptions and re-raises them as Lua errors rather
 * than letting them cross the native boundary.
 */
using System;
using LuaInterface;

/// <summary>Binds FightObstacle, the obstacle FightManager.CreateFightObstacle and its kin hand to Lua.</summary>
public class FightObstacleWrap
{
	/// <summary>
	/// Must run against a LuaState before any Lua script touches FightObstacle; until then the
	/// class table these callbacks live in does not exist.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table with System.Object as its base; every RegFunction below must fall
		// between this call and EndClass or it lands in the wrong table.
		L.BeginClass(typeof(FightObstacle), typeof(System.Object));
		// The string is the name Lua code calls, and it must match exactly; the C# delegate beside
		// it can be renamed freely.
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("SetCanCollision", new LuaCSFunction(SetCanCollision));
		L.RegFunction("CreateBallIcon", new LuaCSFunction(CreateBallIcon));
		L.RegFunction("ChangeBallIcon", new LuaCSFunction(ChangeBallIcon));
		L.RegFunction("ChangeBallMaterial", new LuaCSFunction(ChangeBallMaterial));
		L.RegFunction("InitializeCustom", new LuaCSFunction(InitializeCustom));
		L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
		L.RegFunction("SetEulerAngles", new LuaCSFunction(SetEulerAngles));
		L.RegFunction("SetScale", new LuaCSFunction(SetScale));
		L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
		L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
		L.RegFunction("GetId", new LuaCSFunction(GetId));
		L.RegFunction("SetObstacleExcursion", new LuaCSFunction(SetObstacleExcursion));
		L.RegFunction("GetAngleWithWorld", new LuaCSFunction(GetAngleWithWorld));
		L.RegFunction("OnTriggerEnter", new LuaCSFunction(OnTriggerEnter));
		L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("SetTrigger", new LuaCSFunction(SetTrigger));
		// Registered under this exact spelling, so Lua scripts must call obstacle:IsAvtive() as
		// written here.
		L.RegFunction("IsAvtive", new LuaCSFunction(IsAvtive));
		L.RegFunction("ChangeLayer", new LuaCSFunction(ChangeLayer));
		L.RegFunction("ChangeTag", new LuaCSFunction(ChangeTag));
		L.RegFunction("GetRigidbody", new LuaCSFunction(GetRigidbody));
		L.RegFunction("ClearSpeed", new LuaCSFunction(ClearSpeed));
		L.RegFunction("GetColliderRect", new LuaCSFunction(GetColliderRect));
		// New is the Lua-side constructor, and __tostring is the metamethod that
		// tostring(obstacle) uses.
		L.RegFunction("New", _CreateFightObstacle);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native code under ahead-of-time
	/// compilation, where Lua invokes these callbacks through raw function pointers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightObstacle(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which is the number of arguments
			// passed from Lua.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form exists: FightObstacle.New() builds an instance, and
			// FightObstacle.New(1) raises a Lua error.
			if (count == 0)
			{
				FightObstacle obj = new FightObstacle();
				// Wraps the new object as Lua userdata; returning 1 tells Lua that one result sits
				// on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error and does not return normally to Lua code; the int
				// is only there to satisfy the signature.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightObstacle.New");
			}
		}
		catch(Exception e)
		{
			// Converts any exception from the checks or the constructor into a Lua error carrying
			// its message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Emulates optional parameters. The count includes self, so 3 through 10 stack values mean 2
	/// through 9 real arguments, and each missing trailing value becomes 0 or "Obstacle". Example:
	/// obstacle:Initialize(5, "name", 1.5) gives count 4, so the call becomes Initialize(5, "name",
	/// 1.5, 0, 0, 0, 0, 0, "Obstacle").
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				// luaL_checknumber returns a double, and the int cast truncates toward zero, so a
				// Lua value of 2.7 arrives as 2.
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				// With only the int and string supplied, all six float slots become 0 and the
				// final string becomes "Obstacle".
				obj.Initialize(arg0,arg1,0,0,0,0,0,0,"Obstacle");
				return 0;
			}
			else if (count == 4)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.Initialize(arg0,arg1,arg2,0,0,0,0,0,"Obstacle");
				return 0;
			}
			else if (count == 5)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Initialize(arg0,arg1,arg2,arg3,0,0,0,0,"Obstacle");
				return 0;
			}
			else if (count == 6)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,0,0,0,"Obstacle");
				return 0;
			}
			else if (count == 7)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,0,0,"Obstacle");
				return 0;
			}
			else if (count == 8)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,0,"Obstacle");
				return 0;
			}
			else if (count == 9)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,"Obstacle");
				return 0;
			}
			else if (count == 10)
			{
				// This is the only branch where the last string comes from Lua instead of
				// defaulting to "Obstacle".
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.String arg8 = ToLua.CheckString(L, 10);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8);
				return 0;
			}
			else
			{
				// Reached for fewer than 3 or more than 10 stack values, for example
				// obstacle:Initialize(5) with no string.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightObstacle.Initialize");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// CheckArgsCount demands exactly self plus one boolean; any other count raises a Lua error
	/// before the object is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCanCollision(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetCanCollision(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateBallIcon(IntPtr L)
	{
		try
		{
			// Takes self plus one string and returns the created GameObject to Lua as a single
			// result.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.CreateBallIcon(arg0);
			// PushSealed suits GameObject because it is a sealed type, so the wrapper needs no
			// runtime lookup of a more derived type.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeBallIcon(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// Uses the non-generic CheckObject with an explicit Type, so any value in slot 2 that
			// is not a GameObject raises a Lua error.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.ChangeBallIcon(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeBallMaterial(IntPtr L)
	{
		try
		{
			// Takes self plus one string and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ChangeBallMaterial(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two forms: with 3 stack values the last string argument defaults to "Obstacle", and with 4
	/// the caller's string is passed through.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeCustom(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				// Example: obstacle:InitializeCustom(go, 7) becomes InitializeCustom(go, 7,
				// "Obstacle").
				obj.InitializeCustom(arg0,arg1,"Obstacle");
				return 0;
			}
			else if (count == 4)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				System.String arg2 = ToLua.CheckString(L, 4);
				obj.InitializeCustom(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightObstacle.InitializeCustom");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Missing coordinates default to 0, so obstacle:SetPosition(3) sets (3, 0, 0) and
	/// obstacle:SetPosition() sets (0, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				obj.SetPosition(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetPosition(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetPosition(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetPosition(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightObstacle.SetPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Follows the same count-based defaulting as SetPosition, so any omitted angle becomes 0
	/// degrees on that axis.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				obj.SetEulerAngles(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetEulerAngles(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetEulerAngles(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetEulerAngles(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightObstacle.SetEulerAngles");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Follows the same count-based defaulting, which means omitted axes get scale 0 rather than 1:
	/// obstacle:SetScale(2) passes (2, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				obj.SetScale(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetScale(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetScale(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetScale(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				// More than three numbers after self, or none of the counts 1 to 4, ends up here
				// as a Lua error.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightObstacle.SetScale");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// Vector3 is a struct, so Lua receives a copy of the position; changing it in Lua does
			// not move the obstacle.
			UnityEngine.Vector3 o = obj.GetPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// Returns the GameObject to Lua as a single result.
			UnityEngine.GameObject o = obj.GetGameObject();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.Int32 o = obj.GetId();
			// The int is pushed as a Lua integer, so Lua sees a whole number with no float
			// conversion.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetObstacleExcursion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// The number from Lua is narrowed from double to float before it is passed on.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetObstacleExcursion(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAngleWithWorld(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.Single o = obj.GetAngleWithWorld();
			// The float result is widened to double for Lua, so tiny representation differences
			// from float precision can show up in Lua.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerEnter(IntPtr L)
	{
		try
		{
			// Exposes the trigger handler as a plain method, so Lua can feed it a Collider
			// directly. The generic check rejects a value in slot 2 that does not convert to
			// Collider.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckObject<UnityEngine.Collider>(L, 2);
			obj.OnTriggerEnter(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimation(IntPtr L)
	{
		try
		{
			// Takes self plus one string naming what to play, and returns nothing.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.PlayAnimation(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Only self is accepted. The Lua-side userdata still refers to the object after this
			// call, so later calls reach whatever state Dispose leaves behind.
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTrigger(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// The flag in slot 2 is read with luaL_checkboolean and passed through unchanged.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetTrigger(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAvtive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.Boolean o = obj.IsAvtive();
			// The C# bool becomes a Lua boolean, so Lua tests it directly without comparing to
			// numbers.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLayer(IntPtr L)
	{
		try
		{
			// Takes self plus one string and passes it through unchanged; this wrapper does not
			// validate the name.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ChangeLayer(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeTag(IntPtr L)
	{
		try
		{
			// Takes self plus one string and passes it through unchanged, with no validation here.
			ToLua.CheckArgsCount(L, 2);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ChangeTag(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRigidbody(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// Rigidbody goes through the generic Push rather than PushSealed.
			UnityEngine.Rigidbody o = obj.GetRigidbody();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSpeed(IntPtr L)
	{
		try
		{
			// Only self is accepted; nothing is returned to Lua.
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			obj.ClearSpeed();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderRect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightObstacle obj = (FightObstacle)ToLua.CheckObject<FightObstacle>(L, 1);
			// The whole Vector3 array is pushed as one return value, so Lua gets a single array
			// object rather than several separate results.
			UnityEngine.Vector3[] o = obj.GetColliderRect();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
