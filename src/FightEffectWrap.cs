/*
 * Exposes FightEffect to Lua scripts through ToLua. Register declares the class and maps each
 * Lua-visible name to a static wrapper. Each wrapper reads its arguments off the Lua stack, calls
 * the matching FightEffect member and pushes any result back. Except New, every wrapper takes the
 * effect itself at stack index 1, so a Lua colon call such as fx:Play() arrives with a count one
 * higher than the arguments written in Lua. Overloads are chosen by argument count and, where
 * counts collide, by the Lua types from index 2 onward, with omitted trailing arguments filled by
 * fixed defaults. Managed exceptions are handed back to Lua as Lua errors.
 */
using System;
using LuaInterface;

/// <summary>Binds FightEffect, the effect FightManager.CreateFightEffect and its kin hand to Lua.</summary>
public class FightEffectWrap
{
	/// <summary>
	/// Must run against a LuaState before any Lua code uses FightEffect. The class table is built
	/// between BeginClass and EndClass, so any new RegFunction entry has to go between those two
	/// calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightEffect), typeof(System.Object));
		L.RegFunction("SetId", new LuaCSFunction(SetId));
		L.RegFunction("GetId", new LuaCSFunction(GetId));
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("setAutoRelease", new LuaCSFunction(setAutoRelease));
		L.RegFunction("getDeleteTime", new LuaCSFunction(getDeleteTime));
		L.RegFunction("SetParent", new LuaCSFunction(SetParent));
		L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
		L.RegFunction("SetLocalPosition", new LuaCSFunction(SetLocalPosition));
		L.RegFunction("SetEuler", new LuaCSFunction(SetEuler));
		L.RegFunction("SetLocalEuler", new LuaCSFunction(SetLocalEuler));
		L.RegFunction("SetScale", new LuaCSFunction(SetScale));
		L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
		L.RegFunction("Play", new LuaCSFunction(Play));
		L.RegFunction("IsPlaying", new LuaCSFunction(IsPlaying));
		L.RegFunction("Pause", new LuaCSFunction(Pause));
		L.RegFunction("Stop", new LuaCSFunction(Stop));
		L.RegFunction("Remove", new LuaCSFunction(Remove));
		L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		// The Lua name keeps the C# spelling IsAvtive, so scripts must call it exactly as written
		// here.
		L.RegFunction("IsAvtive", new LuaCSFunction(IsAvtive));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		// New is bound directly to the constructor wrapper and must be called with a dot, as
		// FightEffect.New(). A colon call would pass the class table as an argument, make the
		// count one and hit the error branch.
		L.RegFunction("New", _CreateFightEffect);
		// Lets Lua's tostring and print show the wrapped object through ToLua's shared converter.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as callable from native Lua code in ahead-of-time builds, and
	/// every wrapper below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightEffect(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack. Because a constructor has no
			// self, this equals the number of Lua arguments.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightEffect obj = new FightEffect();
				// The new effect goes onto the Lua stack, and returning 1 tells Lua that exactly
				// one result is waiting there.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument at all is rejected, and luaL_throw raises a Lua error carrying this
				// message.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightEffect.New");
			}
		}
		catch(Exception e)
		{
			// A managed exception must not unwind through native Lua frames, so it is turned into
			// a Lua error here. The same catch appears in every wrapper below.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetId(IntPtr L)
	{
		try
		{
			// CheckArgsCount demands exactly two stack values, self and the id. fx:SetId(5)
			// passes, while fx:SetId() or fx:SetId(5, 6) raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises an error unless index 1 is a FightEffect. This catches a dot call
			// like fx.SetId(5), where the number lands at index 1.
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			// Lua numbers arrive as doubles and the int cast truncates toward zero, so 7.9 becomes
			// 7 and -7.9 becomes -7.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetId(arg0);
			// Returning 0 tells Lua the call leaves no results.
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
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			System.Int32 o = obj.GetId();
			// The id goes back as a Lua integer, reported as one result.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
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
			// Initialize has two families of C# overloads, and this count picks between them. The
			// float form takes a name, six floats and a mode string. The GameObject form takes a
			// name, a GameObject, seven floats and a mode string.
			int count = LuaDLL.lua_gettop(L);

			// With only a name, the float form gets zeros for all six floats and "once" as its
			// mode. fx:Initialize("hit") lands here with count 2.
			if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				// The name at index 2 is read in every branch, so no count lets Lua omit it.
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.Initialize(arg0,0,0,0,0,0,0,"once");
				return 0;
			}
			else if (count == 3)
			{
				// Count 3 has no type test and always takes the float form. A third stack value
				// that is not a number, such as a GameObject, makes luaL_checknumber raise a Lua
				// error.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.Initialize(arg0,arg1,0,0,0,0,0,"once");
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<string, float, float>(L, 2))
			{
				// From count 4 to 9 both families share each count, so CheckTypes tests the Lua
				// types from index 2 onward and the first matching branch wins.
				// fx:Initialize("hit", 1.5, 2) has count 4, passes the string-float-float test and
				// calls the float form with ("hit", 1.5, 2, 0, 0, 0, 0, "once").
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.Initialize(arg0,arg1,arg2,0,0,0,0,"once");
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float>(L, 2))
			{
				// Reached when index 3 holds a GameObject rather than a number. The GameObject
				// form fills its six remaining floats with 0 and its mode with "once".
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.Initialize(arg0,arg1,arg2,0,0,0,0,0,0,"once");
				return 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes<string, float, float, float>(L, 2))
			{
				// Each added stack value fills the next float of the matching form and leaves the
				// rest at 0. fx:Initialize("hit", 1, 2, 3) has count 5 and becomes ("hit", 1, 2,
				// 3, 0, 0, 0, "once").
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Initialize(arg0,arg1,arg2,arg3,0,0,0,"once");
				return 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float, float>(L, 2))
			{
				// Same count as the float branch above; only the GameObject at index 3 tells the
				// two apart.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Initialize(arg0,arg1,arg2,arg3,0,0,0,0,0,"once");
				return 0;
			}
			else if (count == 6 && TypeChecker.CheckTypes<string, float, float, float, float>(L, 2))
			{
				// The float form now has four floats from Lua and still defaults two floats and
				// the mode.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,0,0,"once");
				return 0;
			}
			else if (count == 6 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float, float, float>(L, 2))
			{
				// The GameObject form now has three floats from Lua and four still defaulted to 0.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,0,0,0,0,"once");
				return 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes<string, float, float, float, float, float>(L, 2))
			{
				// Count 7 is the last count at which the float form still defaults a float to 0.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,0,"once");
				return 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float, float, float, float>(L, 2))
			{
				// The GameObject form gets four floats from Lua here and three zeros.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,0,0,0,"once");
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes<string, float, float, float, float, float, float>(L, 2))
			{
				// At count 8 the float form has all six floats from Lua, and only the mode still
				// defaults to "once".
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,"once");
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float, float, float, float, float>(L, 2))
			{
				// At count 8 the GameObject form still has two of its seven floats left at 0.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,0,0,"once");
				return 0;
			}
			else if (count == 9 && TypeChecker.CheckTypes<string, float, float, float, float, float, float, string>(L, 2))
			{
				// Count 9 is the only count at which the float form takes its mode string from
				// Lua, so this type test requires a string at index 9. The GameObject branch below
				// requires a number there instead.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.String arg7 = ToLua.CheckString(L, 9);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
				return 0;
			}
			else if (count == 9 && TypeChecker.CheckTypes<string, UnityEngine.GameObject, float, float, float, float, float, float>(L, 2))
			{
				// Index 9 is a number here, so the GameObject form gets six floats from Lua plus
				// one zero and still defaults the mode to "once".
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,0,"once");
				return 0;
			}
			else if (count == 10)
			{
				// Counts 10 and 11 exceed the float form's size, so they go to the GameObject form
				// without a type test. A wrong type at any index raises an error from the check
				// call that reads it.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,"once");
				return 0;
			}
			else if (count == 11)
			{
				// With 11 stack values every parameter of the GameObject form comes from Lua,
				// including the mode string at index 11.
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
				System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
				System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
				System.Single arg8 = (float)LuaDLL.luaL_checknumber(L, 10);
				System.String arg9 = ToLua.CheckString(L, 11);
				obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9);
				return 0;
			}
			else
			{
				// Counts 0, 1 and above 11 end here with a Lua error. So do counts 4 to 9 whose
				// types match neither family.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.Initialize");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setAutoRelease(IntPtr L)
	{
		try
		{
			// Takes only self. An extra Lua argument makes CheckArgsCount raise an error rather
			// than being ignored.
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.setAutoRelease();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getDeleteTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			// The float comes back to Lua as a number, giving one result.
			System.Single o = obj.getDeleteTime();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			// CheckObject<Transform> raises a Lua error unless index 2 holds a Transform.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.SetParent(arg0);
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
			// Missing trailing coordinates default to 0. fx:SetPosition(3) arrives with count 2
			// and calls SetPosition(3, 0, 0), while fx:SetPosition() calls SetPosition(0, 0, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				obj.SetPosition(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetPosition(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetPosition(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetPosition(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				// More than three coordinates is an error rather than being trimmed.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.SetPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLocalPosition(IntPtr L)
	{
		try
		{
			// Uses the same count-based defaulting as SetPosition, so fx:SetLocalPosition(1, 2)
			// calls SetLocalPosition(1, 2, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				obj.SetLocalPosition(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetLocalPosition(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetLocalPosition(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetLocalPosition(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.SetLocalPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEuler(IntPtr L)
	{
		try
		{
			// Angles follow the same rule: each omitted trailing angle is 0, so fx:SetEuler(0, 90)
			// calls SetEuler(0, 90, 0).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				obj.SetEuler(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetEuler(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetEuler(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetEuler(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.SetEuler");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLocalEuler(IntPtr L)
	{
		try
		{
			// Dispatch is identical to SetEuler but forwards to SetLocalEuler. A count of 5 or
			// more is rejected.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				obj.SetLocalEuler(0,0,0);
				return 0;
			}
			else if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetLocalEuler(arg0,0,0);
				return 0;
			}
			else if (count == 3)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetLocalEuler(arg0,arg1,0);
				return 0;
			}
			else if (count == 4)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.SetLocalEuler(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.SetLocalEuler");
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
			// Unlike the three-part setters, SetScale takes a single float, and exactly one is
			// required.
			ToLua.CheckArgsCount(L, 2);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetScale(arg0);
			return 0;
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
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			UnityEngine.Vector3 o = obj.GetPosition();
			// ToLua.Push hands the Vector3 to Lua as one result.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		try
		{
			// This wrapper, like those for IsPlaying, Pause, Stop, Remove, GetGameObject, Dispose
			// and IsAvtive, takes self only and forwards straight to the member of the same name.
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.Play();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlaying(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			System.Boolean o = obj.IsPlaying();
			// The C# bool is pushed as a Lua boolean, so scripts test it directly rather than
			// comparing with a number.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.Pause();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.Stop();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.Remove();
			return 0;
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
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			UnityEngine.GameObject o = obj.GetGameObject();
			// PushSealed is ToLua's push for sealed types, which GameObject is, and the object
			// goes back as one result.
			ToLua.PushSealed(L, o);
			return 1;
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
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
			obj.Dispose();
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
			FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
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

			// Called with no argument, SetActive defaults to true. fx:SetActive() passes true, and
			// fx:SetActive(false) passes false.
			if (count == 1)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				obj.SetActive(true);
				return 0;
			}
			else if (count == 2)
			{
				FightEffect obj = (FightEffect)ToLua.CheckObject<FightEffect>(L, 1);
				// luaL_checkboolean requires a Lua boolean at index 2, and a value of another type
				// there raises a Lua error.
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetActive(arg0);
				return 0;
			}
			else
			{
				// Three or more stack values are rejected here with a Lua error.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightEffect.SetActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
