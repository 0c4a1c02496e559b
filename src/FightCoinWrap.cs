/*
 * FightCoinWrap gives FightCoin to Lua. Each callback reads the coin from stack index 1 and counts
 * it in lua_gettop, so a call with n Lua arguments sees a count of n+1. The methods with several
 * branches emulate optional trailing parameters. Each missing number is passed as 0, except
 * DoJump's last number, which defaults to 1, and SetActive's flag, which defaults to true. Lua
 * numbers arrive as doubles and are cast to float, or to int for SetId. A count outside the
 * handled branches raises a Lua error naming the method, and each catch turns managed exceptions
 * into Lua errors.
 */
using System;
using LuaInterface;

/// <summary>Binds FightCoin, the pooled coin FightManager.CreateFightCoin hands to Lua.</summary>
public class FightCoinWrap
{
	/// <summary>
	/// Lua scripts must use these names exactly as registered, the spelling "IsAvtive" included.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightCoin), typeof(System.Object));
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("ReInit", new LuaCSFunction(ReInit));
		L.RegFunction("CheckIsFree", new LuaCSFunction(CheckIsFree));
		L.RegFunction("SetId", new LuaCSFunction(SetId));
		L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
		L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
		L.RegFunction("SetEulerAngles", new LuaCSFunction(SetEulerAngles));
		L.RegFunction("SetScale", new LuaCSFunction(SetScale));
		L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
		L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("DoJump", new LuaCSFunction(DoJump));
		L.RegFunction("MoveToTarget", new LuaCSFunction(MoveToTarget));
		L.RegFunction("SetSpeed", new LuaCSFunction(SetSpeed));
		L.RegFunction("SetAngleSpeed", new LuaCSFunction(SetAngleSpeed));
		L.RegFunction("IsAvtive", new LuaCSFunction(IsAvtive));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		// New builds a FightCoin from no arguments, and __tostring prints through ToLua's ToString
		// helper.
		L.RegFunction("New", _CreateFightCoin);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightCoin(IntPtr L)
	{
		try
		{
			// Only an empty stack is accepted, so FightCoin.New(x) raises the constructor error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightCoin obj = new FightCoin();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightCoin.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		try
		{
			// Initialize accepts 2 to 8 slots: the coin, a string, then up to six numbers, with
			// missing numbers passed as 0. For example, coin:Initialize("a", 1.5) gives a count of
			// 3 and calls Initialize("a", 1.5, 0, 0, 0, 0, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.Initialize(arg0,0,0,0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.Initialize(arg0,arg1,0,0,0,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.Initialize(arg0,arg1,arg2,0,0,0,0);
				return 0;
			}
			else if (count == 5)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Initialize(arg0,arg1,arg2,arg3,0,0,0);
				return 0;
			}
			else if (count == 6)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,0,0);
				return 0;
			}
			else if (count == 7)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,0);
				return 0;
			}
			else if (count == 8)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				return 0;
			}
			else
			{
				// A bare coin:Initialize() has a count of 1 with no string and ends here, as does
				// a count above 8.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.Initialize");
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
			// Unlike Initialize, every argument is optional. A count of 1 calls ReInit with six
			// zeros; a count of 7 passes all six numbers.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				obj.ReInit(0,0,0,0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.ReInit(arg0,0,0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.ReInit(arg0,arg1,0,0,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.ReInit(arg0,arg1,arg2,0,0,0);
				return 0;
			}
			else if (count == 5)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.ReInit(arg0,arg1,arg2,arg3,0,0);
				return 0;
			}
			else if (count == 6)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.ReInit(arg0,arg1,arg2,arg3,arg4,0);
				return 0;
			}
			else if (count == 7)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.ReInit(arg0,arg1,arg2,arg3,arg4,arg5);
				return 0;
			}
			else
			{
				// A count above 7 ends here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.ReInit");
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
			ToLua.CheckArgsCount(L, 1);
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			// The result is pushed as a Lua boolean.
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
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			// The cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
			// luaL_checknumber raises on a non-number.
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
	static int SetPosition(IntPtr L)
	{
		try
		{
			// Missing coordinates default to 0, so coin:SetPosition(2) passes (2, 0, 0) and a bare
			// call passes the origin.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				obj.SetPosition(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetPosition(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetPosition(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetPosition(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.SetPosition");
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
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			UnityEngine.Vector3 o = obj.GetPosition();
			// The position is the single result.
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
			// This defaults like SetPosition, so a bare call passes angles (0, 0, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				obj.SetEulerAngles(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetEulerAngles(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetEulerAngles(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetEulerAngles(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.SetEulerAngles");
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
			// Missing values default to 0 here as well. coin:SetScale(2) passes (2, 0, 0), not an
			// even scale of 2, and a bare call passes (0, 0, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				obj.SetScale(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetScale(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetScale(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetScale(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.SetScale");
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
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			UnityEngine.GameObject o = obj.GetGameObject();
			// PushSealed is used because GameObject is a sealed type.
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
			// There are two slots: the coin and the animation name.
			ToLua.CheckArgsCount(L, 2);
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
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
			// Dispose takes only the coin.
			ToLua.CheckArgsCount(L, 1);
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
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
			// DoJump needs four numbers after the coin; the fifth defaults to 1. coin:DoJump(a, b,
			// c, d) gives a count of 5 and calls DoJump(a, b, c, d, 1). Fewer than four numbers
			// raises the method error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.DoJump(arg0,arg1,arg2,arg3,1);
				return 0;
			}
			else if (count == 6)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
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
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.DoJump");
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

			// The target at index 2 is required. Up to four numbers follow, each defaulting to 0,
			// so coin:MoveToTarget(go, 3) calls MoveToTarget(go, 3, 0, 0, 0).
			if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				// CheckObject checks index 2 against the GameObject type.
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				obj.MoveToTarget(arg0,0,0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.MoveToTarget(arg0,arg1,0,0,0);
				return 0;
			}
			else if (count == 4)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.MoveToTarget(arg0,arg1,arg2,0,0);
				return 0;
			}
			else if (count == 5)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.MoveToTarget(arg0,arg1,arg2,arg3,0);
				return 0;
			}
			else if (count == 6)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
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
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.MoveToTarget");
			}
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
			// There are exactly two slots: the coin and one number.
			ToLua.CheckArgsCount(L, 2);
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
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
	static int SetAngleSpeed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetAngleSpeed(arg0);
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
			FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
			// The result is pushed as a Lua boolean.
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
			// A bare coin:SetActive() activates the coin. With a second slot, luaL_checkboolean
			// reads the flag from index 2.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				obj.SetActive(true);
				return 0;
			}
			else if (count == 2)
			{
				FightCoin obj = (FightCoin)ToLua.CheckObject<FightCoin>(L, 1);
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetActive(arg0);
				return 0;
			}
			else
			{
				// Three or more slots end here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightCoin.SetActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
