/*
 * Exposes a managed FightProp object to Lua through tolua. Register builds a Lua class table that
 * maps each Lua name to a static callback. Each callback reads its arguments off the Lua stack,
 * forwards them to the FightProp method of the same name, and pushes any result back. Every
 * instance callback expects the FightProp itself at stack index 1, so scripts must call with colon
 * syntax. Overloads are emulated by argument count, and omitted trailing values are filled with
 * fixed defaults instead of raising errors. Managed exceptions are caught in each callback and
 * turned into Lua errors.
 */
using System;
using LuaInterface;

/// <summary>Binds FightProp, the pooled prop FightManager.CreateFightProp hands to Lua.</summary>
public class FightPropWrap
{
	/// <summary>
	/// Must run against the LuaState before any script touches FightProp; BeginClass and EndClass
	/// bracket the registrations, and every RegFunction between them lands on the FightProp class
	/// table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// System.Object is given as the base, so names not bound in this table are looked up on
		// the Object registration.
		L.BeginClass(typeof(FightProp), typeof(System.Object));
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("ReInit", new LuaCSFunction(ReInit));
		L.RegFunction("CheckIsFree", new LuaCSFunction(CheckIsFree));
		L.RegFunction("SetId", new LuaCSFunction(SetId));
		L.RegFunction("GetId", new LuaCSFunction(GetId));
		L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
		L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
		L.RegFunction("SetEulerAngles", new LuaCSFunction(SetEulerAngles));
		L.RegFunction("SetScale", new LuaCSFunction(SetScale));
		L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
		L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("DoJump", new LuaCSFunction(DoJump));
		L.RegFunction("MoveToTarget", new LuaCSFunction(MoveToTarget));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("SetSpeed", new LuaCSFunction(SetSpeed));
		// The Lua name is the C# method name exactly, so scripts must call it as IsAvtive.
		L.RegFunction("IsAvtive", new LuaCSFunction(IsAvtive));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		// New accepts no arguments: FightProp.New() yields a fresh managed instance, and passing
		// anything raises an error.
		L.RegFunction("New", _CreateFightProp);
		// Lets Lua's tostring print the object through its managed ToString.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT-compiled builds hand this static method to native Lua as a callback;
	/// like every callback here, the int returned is the number of values pushed onto the Lua
	/// stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightProp(IntPtr L)
	{
		try
		{
			// FightProp.New() is a dot call, so the stack is empty and count is 0 for the only
			// accepted form.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightProp obj = new FightProp();
				// PushObject wraps the instance as userdata with FightProp's metatable, so later
				// colon calls on it resolve to the callbacks registered above.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero becomes a Lua error with this message.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightProp.New");
			}
		}
		catch(Exception e)
		{
			// Converting the exception into a Lua error here keeps it from unwinding through
			// native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		try
		{
			// count includes the FightProp at index 1, so counts 2 to 5 mean one string followed
			// by zero to three numbers.
			int count = LuaDLL.lua_gettop(L);

			// Only the string is given, so all three floats default to 0: prop:Initialize(name)
			// runs Initialize(name, 0, 0, 0).
			if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.Initialize(arg0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				// luaL_checknumber yields a double that is narrowed to float here; a non-number
				// argument raises a Lua error before Initialize runs.
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.Initialize(arg0,arg1,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.Initialize(arg0,arg1,arg2,0);
				return 0;
			}
			else if (count == 5)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Initialize(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				// Only the object, or six or more values, lands here; the string has no default.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.Initialize");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReInit(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With only the object, all three floats default to 0: prop:ReInit() runs ReInit(0, 0,
			// 0), and prop:ReInit(4) runs ReInit(4, 0, 0).
			if (count == 1)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				obj.ReInit(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.ReInit(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.ReInit(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.ReInit(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.ReInit");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckIsFree(IntPtr L)
	{
		try
		{
			// Exactly one value, the object itself, is accepted; a dot call or an extra argument
			// raises an error.
			ToLua.CheckArgsCount(L, 1);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			System.Boolean o = obj.CheckIsFree();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			// The Lua number is cast from double to int, which truncates toward zero: SetId(7.9)
			// passes 7 and SetId(-2.5) passes -2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetId(arg0);
			return 0;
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
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			System.Int32 o = obj.GetId();
			// The id comes back to Lua as a single integer result.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Each missing coordinate becomes 0: prop:SetPosition(5, 2) moves to (5, 2, 0), and
			// prop:SetPosition() moves to (0, 0, 0).
			if (count == 1)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				obj.SetPosition(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetPosition(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetPosition(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetPosition(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetPosition");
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
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			UnityEngine.Vector3 o = obj.GetPosition();
			// GetPosition returns a struct, so the value pushed is a snapshot; editing it in Lua
			// does not move the prop, and SetPosition must be called instead.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Missing angles default to 0, so prop:SetEulerAngles(0, 90) applies (0, 90, 0).
			if (count == 1)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				obj.SetEulerAngles(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetEulerAngles(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetEulerAngles(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetEulerAngles(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetEulerAngles");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Omitted components become 0, not 1: prop:SetScale(2) passes (2, 0, 0), and
			// prop:SetScale() passes (0, 0, 0).
			if (count == 1)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				obj.SetScale(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetScale(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetScale(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetScale(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetScale");
			}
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
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			UnityEngine.GameObject o = obj.GetGameObject();
			// PushSealed uses the GameObject metatable directly, because GameObject is a sealed
			// type and needs no runtime type lookup.
			ToLua.PushSealed(L, o);
			return 1;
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
			// Exactly the object plus one animation name string are accepted.
			ToLua.CheckArgsCount(L, 2);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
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
			ToLua.CheckArgsCount(L, 1);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoJump(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Four numbers are required; count 5 is the object plus those four. The fifth argument
			// then defaults to 1, not 0, so prop:DoJump(a, b, c, d) runs DoJump(a, b, c, d, 1).
			if (count == 5)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.DoJump(arg0,arg1,arg2,arg3,1);
				return 0;
			}
			else if (count == 6)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.DoJump(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			else
			{
				// Fewer than four numbers, or more than five, match no overload and end here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.DoJump");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveToTarget(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				// The target must be a GameObject; CheckObject with this type raises a Lua error
				// for a value of another type.
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				// Only the target is given, so the four floats default to 0. Counts 3 to 6 fill
				// them left to right: prop:MoveToTarget(go, 3) runs MoveToTarget(go, 3, 0, 0, 0).
				obj.MoveToTarget(arg0,0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.MoveToTarget(arg0,arg1,0,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.MoveToTarget(arg0,arg1,arg2,0,0);
				return 0;
			}
			else if (count == 5)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.MoveToTarget(arg0,arg1,arg2,arg3,0);
				return 0;
			}
			else if (count == 6)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.MoveToTarget(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.MoveToTarget");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			// Update runs once per Lua call; how often it runs depends on the calling script.
			obj.Update();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			// The speed is narrowed from Lua's double to float before it is forwarded.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetSpeed(arg0);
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
			FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
			// The boolean comes back to Lua as a single result.
			System.Boolean o = obj.IsAvtive();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				// With only the object, the value defaults to true, so prop:SetActive() activates
				// the prop and prop:SetActive(false) is needed to deactivate it.
				obj.SetActive(true);
				return 0;
			}
			else if (count == 2)
			{
				FightProp obj = (FightProp)ToLua.CheckObject<FightProp>(L, 1);
				// luaL_checkboolean requires an actual boolean; nil or a number raises an error
				// instead of being treated as false.
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetActive(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightProp.SetActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
