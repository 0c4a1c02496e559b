/*
 * Exposes the FightBowling class to Lua scripts through the ToLua binding layer. Register binds
 * each Lua-side name to a static wrapper. Every wrapper reads its arguments from the Lua stack,
 * converts them to C# types, calls the matching FightBowling member, pushes any return value and
 * returns how many values it pushed. For instance calls, stack index 1 holds the FightBowling
 * object, so a Lua call written obj:Method(a, b) arrives with three stack slots. C# exceptions
 * raised inside a wrapper are caught and re-raised as Lua errors, so a failure never unwinds
 * across the native Lua boundary as a managed exception.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Has no fields and keeps no state between calls; every piece of state lives in the FightBowling
/// instance passed in from Lua.
/// </summary>
public class FightBowlingWrap
{
	/// <summary>
	/// Must run once against a LuaState before any Lua script uses these names; a name that is not
	/// registered here cannot be reached from Lua. The Lua names match the C# method names as they
	/// stand, including their spelling.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table for FightBowling with object as its base type; every RegFunction
		// call that follows attaches to this table until EndClass closes it.
		L.BeginClass(typeof(FightBowling), typeof(object), null);
		L.RegFunction("ResetBowling", new LuaCSFunction(FightBowlingWrap._ResetBowling));
		L.RegFunction("SetScale", new LuaCSFunction(FightBowlingWrap._SetScale));
		L.RegFunction("Initialize", new LuaCSFunction(FightBowlingWrap._Initialize));
		L.RegFunction("CreatePhantomBowling", new LuaCSFunction(FightBowlingWrap._CreatePhantomBowling));
		L.RegFunction("SetPhantomBowlingFollow", new LuaCSFunction(FightBowlingWrap._SetPhantomBowlingFollow));
		L.RegFunction("Drop", new LuaCSFunction(FightBowlingWrap._Drop));
		L.RegFunction("AddForce", new LuaCSFunction(FightBowlingWrap._AddForce));
		L.RegFunction("GetAngleWithWorldForward", new LuaCSFunction(FightBowlingWrap._GetAngleWithWorldForward));
		L.RegFunction("GetRigidbodyVelocity", new LuaCSFunction(FightBowlingWrap._GetRigidbodyVelocity));
		L.RegFunction("GetEffectObj", new LuaCSFunction(FightBowlingWrap._GetEffectObj));
		L.RegFunction("SetActive", new LuaCSFunction(FightBowlingWrap._SetActive));
		L.RegFunction("OnTriggerEnter", new LuaCSFunction(FightBowlingWrap._OnTriggerEnter));
		L.RegFunction("OnTriggerStay", new LuaCSFunction(FightBowlingWrap._OnTriggerStay));
		L.RegFunction("AddHangEffect", new LuaCSFunction(FightBowlingWrap._AddHangEffect));
		L.RegFunction("Move", new LuaCSFunction(FightBowlingWrap._Move));
		L.RegFunction("TransverseMove", new LuaCSFunction(FightBowlingWrap._TransverseMove));
		L.RegFunction("SetBowlingSpeed", new LuaCSFunction(FightBowlingWrap._SetBowlingSpeed));
		L.RegFunction("GetBowling", new LuaCSFunction(FightBowlingWrap._GetBowling));
		L.RegFunction("ClearSpeed", new LuaCSFunction(FightBowlingWrap._ClearSpeed));
		L.RegFunction("GetPosition", new LuaCSFunction(FightBowlingWrap._GetPosition));
		L.RegFunction("SetPosition", new LuaCSFunction(FightBowlingWrap._SetPosition));
		L.RegFunction("GetEuler", new LuaCSFunction(FightBowlingWrap._GetEuler));
		L.RegFunction("SetEuler", new LuaCSFunction(FightBowlingWrap._SetEuler));
		L.RegFunction("ReSetDieType", new LuaCSFunction(FightBowlingWrap._ReSetDieType));
		L.RegFunction("GetDieType", new LuaCSFunction(FightBowlingWrap._GetDieType));
		L.RegFunction("GetCollisionCount", new LuaCSFunction(FightBowlingWrap._GetCollisionCount));
		L.RegFunction("SetMaxSpeed", new LuaCSFunction(FightBowlingWrap._SetMaxSpeed));
		L.RegFunction("TweenToPosition", new LuaCSFunction(FightBowlingWrap._TweenToPosition));
		L.RegFunction("TrunBack", new LuaCSFunction(FightBowlingWrap._TrunBack));
		L.RegFunction("Dispose", new LuaCSFunction(FightBowlingWrap._Dispose));
		L.RegFunction("LookAtTarget", new LuaCSFunction(FightBowlingWrap._LookAtTarget));
		L.RegFunction("SetCanTrigger", new LuaCSFunction(FightBowlingWrap._SetCanTrigger));
		L.RegFunction("SetTriggerStayInterval", new LuaCSFunction(FightBowlingWrap._SetTriggerStayInterval));
		L.RegFunction("IsAvtive", new LuaCSFunction(FightBowlingWrap._IsAvtive));
		L.RegFunction("MoveLookAtPosition", new LuaCSFunction(FightBowlingWrap._MoveLookAtPosition));
		L.RegFunction("MoveLookAtTarget", new LuaCSFunction(FightBowlingWrap._MoveLookAtTarget));
		L.RegFunction("AddEffect", new LuaCSFunction(FightBowlingWrap._AddEffect));
		L.RegFunction("PlayAllEffect", new LuaCSFunction(FightBowlingWrap._PlayAllEffect));
		L.RegFunction("SetMemberId", new LuaCSFunction(FightBowlingWrap._SetMemberId));
		L.RegFunction("SetRotate", new LuaCSFunction(FightBowlingWrap._SetRotate));
		L.RegFunction("MoveToTarget", new LuaCSFunction(FightBowlingWrap._MoveToTarget));
		L.RegFunction("SetColor", new LuaCSFunction(FightBowlingWrap._SetColor));
		L.RegFunction("GetChild", new LuaCSFunction(FightBowlingWrap._GetChild));
		L.RegFunction("SetName", new LuaCSFunction(FightBowlingWrap._SetName));
		// The Lua constructor name New is routed to _CreateFightBowling rather than to a
		// FightBowling method, so scripts build instances with FightBowling.New().
		L.RegFunction("New", new LuaCSFunction(FightBowlingWrap._CreateFightBowling));
		// Lets Lua's tostring() on a FightBowling object use the shared ToLua string conversion
		// instead of a wrapper from this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Closes the class table opened by BeginClass; any registration added after this line
		// would not belong to FightBowling.
		L.EndClass();
	}

	/// <summary>
	/// Constructor wrapper; it accepts only an empty argument list and pushes the new object as its
	/// single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFightBowling(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The constructor needs a dot call with no arguments. A colon call such as
			// FightBowling:New() passes the class table as an argument, so the count is 1 and the
			// error branch runs instead.
			if (num == 0)
			{
				FightBowling o = new FightBowling();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Raises a Lua error carrying this message; the value assigned to result is only
				// there to satisfy the return path.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightBowling.New");
			}
		}
		catch (Exception e)
		{
			// Any managed exception from the constructor is handed to ToLua, which raises it in
			// Lua as an error, so the Lua caller sees a normal error rather than a crash.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Overload dispatch by argument count, 4 to 10. The first four arguments (self, memberId,
	/// handingNode, speed) are always required; each extra argument fills the next float in the
	/// order rotation x, y, z, offset x, y, z, and any that are missing are passed as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _ResetBowling(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// For example, a Lua call with 6 arguments (self, memberId, handingNode, speed,
			// rotationX, rotationY) reaches ResetBowling with rotationZ and the three offsets all 0.
			// A count below 4 or above 10 falls through to the throw at the end.
			if (num == 4)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				// memberId and speed are truncated toward zero by the int cast, so 3.7 becomes 3
				// and -3.7 becomes -3.
				int memberId = (int)LuaDLL.luaL_checknumber(L, 2);
				// handingNode must be a Lua string (or a value CheckString accepts); anything else
				// raises a Lua error before ResetBowling is called.
				string handingNode = ToLua.CheckString(L, 3);
				int speed = (int)LuaDLL.luaL_checknumber(L, 4);
				fightBowling.ResetBowling(memberId, handingNode, speed, 0f, 0f, 0f, 0f, 0f, 0f);
				// ResetBowling returns nothing, so no values are pushed and Lua receives no
				// results.
				result = 0;
			}
			else if (num == 5)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId2 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode2 = ToLua.CheckString(L, 3);
				int speed2 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX = (float)LuaDLL.luaL_checknumber(L, 5);
				fightBowling2.ResetBowling(memberId2, handingNode2, speed2, rotationX, 0f, 0f, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 6)
			{
				FightBowling fightBowling3 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId3 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode3 = ToLua.CheckString(L, 3);
				int speed3 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX2 = (float)LuaDLL.luaL_checknumber(L, 5);
				float rotationY = (float)LuaDLL.luaL_checknumber(L, 6);
				fightBowling3.ResetBowling(memberId3, handingNode3, speed3, rotationX2, rotationY, 0f, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 7)
			{
				FightBowling fightBowling4 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId4 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode4 = ToLua.CheckString(L, 3);
				int speed4 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX3 = (float)LuaDLL.luaL_checknumber(L, 5);
				float rotationY2 = (float)LuaDLL.luaL_checknumber(L, 6);
				float rotationZ = (float)LuaDLL.luaL_checknumber(L, 7);
				fightBowling4.ResetBowling(memberId4, handingNode4, speed4, rotationX3, rotationY2, rotationZ, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 8)
			{
				FightBowling fightBowling5 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId5 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode5 = ToLua.CheckString(L, 3);
				int speed5 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX4 = (float)LuaDLL.luaL_checknumber(L, 5);
				float rotationY3 = (float)LuaDLL.luaL_checknumber(L, 6);
				float rotationZ2 = (float)LuaDLL.luaL_checknumber(L, 7);
				float offsetX = (float)LuaDLL.luaL_checknumber(L, 8);
				fightBowling5.ResetBowling(memberId5, handingNode5, speed5, rotationX4, rotationY3, rotationZ2, offsetX, 0f, 0f);
				result = 0;
			}
			else if (num == 9)
			{
				FightBowling fightBowling6 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId6 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode6 = ToLua.CheckString(L, 3);
				int speed6 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX5 = (float)LuaDLL.luaL_checknumber(L, 5);
				float rotationY4 = (float)LuaDLL.luaL_checknumber(L, 6);
				float rotationZ3 = (float)LuaDLL.luaL_checknumber(L, 7);
				float offsetX2 = (float)LuaDLL.luaL_checknumber(L, 8);
				float offsetY = (float)LuaDLL.luaL_checknumber(L, 9);
				fightBowling6.ResetBowling(memberId6, handingNode6, speed6, rotationX5, rotationY4, rotationZ3, offsetX2, offsetY, 0f);
				result = 0;
			}
			else if (num == 10)
			{
				FightBowling fightBowling7 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				int memberId7 = (int)LuaDLL.luaL_checknumber(L, 2);
				string handingNode7 = ToLua.CheckString(L, 3);
				int speed7 = (int)LuaDLL.luaL_checknumber(L, 4);
				float rotationX6 = (float)LuaDLL.luaL_checknumber(L, 5);
				float rotationY5 = (float)LuaDLL.luaL_checknumber(L, 6);
				float rotationZ4 = (float)LuaDLL.luaL_checknumber(L, 7);
				float offsetX3 = (float)LuaDLL.luaL_checknumber(L, 8);
				float offsetY2 = (float)LuaDLL.luaL_checknumber(L, 9);
				float offsetZ = (float)LuaDLL.luaL_checknumber(L, 10);
				fightBowling7.ResetBowling(memberId7, handingNode7, speed7, rotationX6, rotationY5, rotationZ4, offsetX3, offsetY2, offsetZ);
				result = 0;
			}
			else
			{
				// Reached for fewer than 4 or more than 10 arguments; the call is rejected before
				// any argument is read.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.ResetBowling");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes exactly self plus one number; the scale stays a float, so fractional values pass
	/// through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetScale(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float scale = (float)LuaDLL.luaL_checknumber(L, 2);
			fightBowling.SetScale(scale);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Requires exactly four stack slots: self, id, path and a position. The position is read with
	/// ToVector3, not with one of the Check calls the other arguments use.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Initialize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			// The id is truncated to an int, so 12.9 becomes 12.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			string path = ToLua.CheckString(L, 3);
			Vector3 position = ToLua.ToVector3(L, 4);
			fightBowling.Initialize(id, path, position);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self and one string path, forwarded unchanged to CreatePhantomBowling; nothing is
	/// returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePhantomBowling(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			string path = ToLua.CheckString(L, 2);
			fightBowling.CreatePhantomBowling(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The follow flag must be a real Lua boolean: luaL_checkboolean raises an error for other
	/// types, so passing 0 or nil fails rather than being treated as false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetPhantomBowlingFollow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			bool follow = LuaDLL.luaL_checkboolean(L, 2);
			fightBowling.SetPhantomBowlingFollow(follow);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self plus three separate numbers, not a Vector3; the three floats are passed to Drop
	/// in x, y, z order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Drop(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaDLL.luaL_checknumber(L, 4);
			fightBowling.Drop(x, y, z);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Needs exactly five values: self, three direction components and a force mode; a call that
	/// leaves out the mode fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _AddForce(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float fDirX = (float)LuaDLL.luaL_checknumber(L, 2);
			float fDirY = (float)LuaDLL.luaL_checknumber(L, 3);
			float fDirZ = (float)LuaDLL.luaL_checknumber(L, 4);
			// The force mode is truncated to an int, so a fractional value from Lua loses its
			// fraction; for example 1.8 becomes 1.
			int model = (int)LuaDLL.luaL_checknumber(L, 5);
			fightBowling.AddForce(fDirX, fDirY, fDirZ, model);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns one number. The float result is widened to double for Lua, so Lua sees the float's
	/// exact value, for example 0.1f arrives as 0.100000001490116.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetAngleWithWorldForward(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float angleWithWorldForward = fightBowling.GetAngleWithWorldForward();
			LuaDLL.lua_pushnumber(L, (double)angleWithWorldForward);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the velocity as a ToLua Vector3 value and reports one result, so Lua gets a vector
	/// value back instead of three separate numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetRigidbodyVelocity(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Vector3 rigidbodyVelocity = fightBowling.GetRigidbodyVelocity();
			ToLua.Push(L, rigidbodyVelocity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the effect GameObject through PushSealed, the push path ToLua uses for sealed types
	/// such as GameObject; one value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetEffectObj(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			GameObject effectObj = fightBowling.GetEffectObj();
			ToLua.PushSealed(L, effectObj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Overloaded by argument count only: 1 or 2 stack slots are accepted and any other count
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetActive(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With no flag given, obj:SetActive() passes true, so it behaves the same as
			// obj:SetActive(true).
			if (num == 1)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				fightBowling.SetActive(true);
				result = 0;
			}
			else if (num == 2)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				// In the two-argument form the flag must be a boolean; a number such as 0 raises
				// an error instead of meaning false.
				bool value = LuaDLL.luaL_checkboolean(L, 2);
				fightBowling2.SetActive(value);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.SetActive");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lets Lua drive the trigger logic directly by passing any Collider object; the second
	/// argument must be a Collider or the check raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _OnTriggerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Collider component = (Collider)ToLua.CheckObject<Collider>(L, 2);
			fightBowling.OnTriggerEnter(component);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as the OnTriggerEnter wrapper: exactly self and a Collider are required, and
	/// nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _OnTriggerStay(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Collider component = (Collider)ToLua.CheckObject<Collider>(L, 2);
			fightBowling.OnTriggerStay(component);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The second argument is converted into a C# string array by CheckStringArray before
	/// AddHangEffect runs, so the method receives a managed array rather than a live Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _AddHangEffect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			string[] effectList = ToLua.CheckStringArray(L, 2);
			fightBowling.AddHangEffect(effectList);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Move(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			// The pathway name comes before the three target coordinates, so the order on the Lua
			// side is pathway, x, y, z.
			string pathwayIndex = ToLua.CheckString(L, 2);
			float x = (float)LuaDLL.luaL_checknumber(L, 3);
			float y = (float)LuaDLL.luaL_checknumber(L, 4);
			float z = (float)LuaDLL.luaL_checknumber(L, 5);
			fightBowling.Move(pathwayIndex, x, y, z);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The transverse speed is truncated to an int, so 2.5 becomes 2 and -0.5 becomes 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _TransverseMove(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			int transverseSpeed = (int)LuaDLL.luaL_checknumber(L, 2);
			fightBowling.TransverseMove(transverseSpeed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Exactly self and a speed; the speed is truncated to an int before SetBowlingSpeed sees it,
	/// so 9.99 arrives as 9.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetBowlingSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			int speed = (int)LuaDLL.luaL_checknumber(L, 2);
			fightBowling.SetBowlingSpeed(speed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the underlying GameObject as one result, pushed the same way as GetEffectObj.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetBowling(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			GameObject bowling = fightBowling.GetBowling();
			ToLua.PushSealed(L, bowling);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only self; any extra argument fails the count check instead of being ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _ClearSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			fightBowling.ClearSpeed();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the position as a single Vector3 value; it takes only self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Vector3 position = fightBowling.GetPosition();
			ToLua.Push(L, position);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Two forms selected by count: 2 slots read a Vector3, 4 slots read x, y, z numbers. Three
	/// slots, for example obj:SetPosition(1, 2), raise the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetPosition(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				Vector3 position = ToLua.ToVector3(L, 2);
				fightBowling.SetPosition(position);
				result = 0;
			}
			else if (num == 4)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				float x = (float)LuaDLL.luaL_checknumber(L, 2);
				float y = (float)LuaDLL.luaL_checknumber(L, 3);
				float z = (float)LuaDLL.luaL_checknumber(L, 4);
				fightBowling2.SetPosition(x, y, z);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.SetPosition");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the rotation as a single Vector3 value, one result on the Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetEuler(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Vector3 euler = fightBowling.GetEuler();
			ToLua.Push(L, euler);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike SetPosition, it has only the three-number form; passing a Vector3 gives two slots and
	/// fails the count check of four.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetEuler(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaDLL.luaL_checknumber(L, 4);
			fightBowling.SetEuler(x, y, z);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only self and returns nothing; GetDieType below is the Lua way to read the value back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _ReSetDieType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			fightBowling.ReSetDieType();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the int as a Lua integer, so Lua receives a whole number with no fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetDieType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			int dieType = fightBowling.GetDieType();
			LuaDLL.lua_pushinteger(L, dieType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the collision count as one Lua integer; no arguments besides self are accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetCollisionCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			int collisionCount = fightBowling.GetCollisionCount();
			LuaDLL.lua_pushinteger(L, collisionCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Exactly three slots: self and two caps; a call that gives only one cap fails the count
	/// check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetMaxSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			// Both caps, z then y, are truncated to ints before the call.
			int maxZ = (int)LuaDLL.luaL_checknumber(L, 2);
			int maxY = (int)LuaDLL.luaL_checknumber(L, 3);
			fightBowling.SetMaxSpeed(maxZ, maxY);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The target is read as a Vector3 from slot 2; passing three separate numbers gives four slots
	/// and fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _TweenToPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			Vector3 pos = ToLua.ToVector3(L, 2);
			fightBowling.TweenToPosition(pos);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only self and forwards straight to TrunBack; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _TrunBack(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			fightBowling.TrunBack();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Only forwards the call; the wrapper leaves the Lua-side handle in place, so the Lua object
	/// still exists after Dispose returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Dispose(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			fightBowling.Dispose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the look target as three separate numbers, not a Vector3, so a Lua vector must be
	/// split into x, y, z before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _LookAtTarget(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaDLL.luaL_checknumber(L, 4);
			fightBowling.LookAtTarget(x, y, z);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The flag must be a Lua boolean; non-boolean values raise an error from luaL_checkboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetCanTrigger(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			bool isCanTrigger = LuaDLL.luaL_checkboolean(L, 2);
			fightBowling.SetCanTrigger(isCanTrigger);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The interval stays a float, so fractional values such as 0.25 are passed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetTriggerStayInterval(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float interval = (float)LuaDLL.luaL_checknumber(L, 2);
			fightBowling.SetTriggerStayInterval(interval);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the bool as a Lua boolean and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _IsAvtive(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			bool value = fightBowling.IsAvtive();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All four values stay floats, so unlike SetBowlingSpeed a fractional speed such as 1.5 is
	/// kept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _MoveLookAtPosition(IntPtr L)
	{
		int result;
		try
		{
			// Both MoveLookAt wrappers take the coordinates before the speed: x, y, z, speed.
			ToLua.CheckArgsCount(L, 5);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaDLL.luaL_checknumber(L, 4);
			float speed = (float)LuaDLL.luaL_checknumber(L, 5);
			fightBowling.MoveLookAtPosition(x, y, z, speed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument layout and checks as MoveLookAtPosition; only the FightBowling method called
	/// differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _MoveLookAtTarget(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			float z = (float)LuaDLL.luaL_checknumber(L, 4);
			float speed = (float)LuaDLL.luaL_checknumber(L, 5);
			fightBowling.MoveLookAtTarget(x, y, z, speed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Accepts 2 to 5 slots. The effect is required and each extra number fills the next offset in
	/// x, y, z order with 0 for the rest; for example obj:AddEffect(go, 1, 2) calls AddEffect(go,
	/// 1, 2, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _AddEffect(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				// The effect is checked with the non-generic CheckObject against
				// typeof(GameObject); a value that is not a GameObject raises a Lua error.
				GameObject effect = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				fightBowling.AddEffect(effect, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 3)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject effect2 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x = (float)LuaDLL.luaL_checknumber(L, 3);
				fightBowling2.AddEffect(effect2, x, 0f, 0f);
				result = 0;
			}
			else if (num == 4)
			{
				FightBowling fightBowling3 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject effect3 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x = (float)LuaDLL.luaL_checknumber(L, 3);
				float y = (float)LuaDLL.luaL_checknumber(L, 4);
				fightBowling3.AddEffect(effect3, x, y, 0f);
				result = 0;
			}
			else if (num == 5)
			{
				FightBowling fightBowling4 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject effect4 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x2 = (float)LuaDLL.luaL_checknumber(L, 3);
				float y2 = (float)LuaDLL.luaL_checknumber(L, 4);
				float z = (float)LuaDLL.luaL_checknumber(L, 5);
				fightBowling4.AddEffect(effect4, x2, y2, z);
				result = 0;
			}
			else
			{
				// Reached for fewer than 2 or more than 5 slots.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.AddEffect");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _PlayAllEffect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			fightBowling.PlayAllEffect();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The member id is truncated to an int, so 4.6 becomes 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetMemberId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			int memberId = (int)LuaDLL.luaL_checknumber(L, 2);
			fightBowling.SetMemberId(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Accepts 2 to 5 slots. The boolean is required and the x, y, z values default to 0 in order;
	/// for example obj:SetRotate(true, 90) calls SetRotate(true, 90, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetRotate(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				bool isRotate = LuaDLL.luaL_checkboolean(L, 2);
				fightBowling.SetRotate(isRotate, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 3)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				bool isRotate2 = LuaDLL.luaL_checkboolean(L, 2);
				float x = (float)LuaDLL.luaL_checknumber(L, 3);
				fightBowling2.SetRotate(isRotate2, x, 0f, 0f);
				result = 0;
			}
			else if (num == 4)
			{
				FightBowling fightBowling3 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				bool isRotate3 = LuaDLL.luaL_checkboolean(L, 2);
				float x2 = (float)LuaDLL.luaL_checknumber(L, 3);
				float y = (float)LuaDLL.luaL_checknumber(L, 4);
				fightBowling3.SetRotate(isRotate3, x2, y, 0f);
				result = 0;
			}
			else if (num == 5)
			{
				FightBowling fightBowling4 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				bool isRotate4 = LuaDLL.luaL_checkboolean(L, 2);
				float x3 = (float)LuaDLL.luaL_checknumber(L, 3);
				float y2 = (float)LuaDLL.luaL_checknumber(L, 4);
				float z = (float)LuaDLL.luaL_checknumber(L, 5);
				fightBowling4.SetRotate(isRotate4, x3, y2, z);
				result = 0;
			}
			else
			{
				// Reached for fewer than 2 or more than 5 slots.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.SetRotate");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Accepts 2 to 5 slots with the same optional-offset pattern as AddEffect; for example
	/// obj:MoveToTarget(go) calls MoveToTarget(go, 0, 0, 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _MoveToTarget(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				// The target must be a GameObject; a value of another type raises a Lua error.
				GameObject target = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				fightBowling.MoveToTarget(target, 0f, 0f, 0f);
				result = 0;
			}
			else if (num == 3)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject target2 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x = (float)LuaDLL.luaL_checknumber(L, 3);
				fightBowling2.MoveToTarget(target2, x, 0f, 0f);
				result = 0;
			}
			else if (num == 4)
			{
				FightBowling fightBowling3 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject target3 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x2 = (float)LuaDLL.luaL_checknumber(L, 3);
				float y = (float)LuaDLL.luaL_checknumber(L, 4);
				fightBowling3.MoveToTarget(target3, x2, y, 0f);
				result = 0;
			}
			else if (num == 5)
			{
				FightBowling fightBowling4 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				GameObject target4 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				float x3 = (float)LuaDLL.luaL_checknumber(L, 3);
				float y2 = (float)LuaDLL.luaL_checknumber(L, 4);
				float z = (float)LuaDLL.luaL_checknumber(L, 5);
				fightBowling4.MoveToTarget(target4, x3, y2, z);
				result = 0;
			}
			else
			{
				// Reached for fewer than 2 or more than 5 slots.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.MoveToTarget");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Two forms selected by count: 4 slots for self plus r, g, b, or 5 slots with a duration
	/// added; any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetColor(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With only r, g, b given, the duration is passed as 0.
			if (num == 4)
			{
				FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				float r = (float)LuaDLL.luaL_checknumber(L, 2);
				float g = (float)LuaDLL.luaL_checknumber(L, 3);
				float b = (float)LuaDLL.luaL_checknumber(L, 4);
				fightBowling.SetColor(r, g, b, 0f);
				result = 0;
			}
			else if (num == 5)
			{
				FightBowling fightBowling2 = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
				float r2 = (float)LuaDLL.luaL_checknumber(L, 2);
				float g2 = (float)LuaDLL.luaL_checknumber(L, 3);
				float b2 = (float)LuaDLL.luaL_checknumber(L, 4);
				// In the five-slot form the duration stays a float, so 0.5 is passed as 0.5.
				float duration = (float)LuaDLL.luaL_checknumber(L, 5);
				fightBowling2.SetColor(r2, g2, b2, duration);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: FightBowling.SetColor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the GameObject that GetChild gives back as one result, pushed with PushSealed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _GetChild(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			string path = ToLua.CheckString(L, 2);
			GameObject child = fightBowling.GetChild(path);
			ToLua.PushSealed(L, child);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self and one string and forwards it to SetName; nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _SetName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightBowling fightBowling = (FightBowling)ToLua.CheckObject<FightBowling>(L, 1);
			string newName = ToLua.CheckString(L, 2);
			fightBowling.SetName(newName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
