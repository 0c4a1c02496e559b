/*
 * Exposes the TriggerEvent component to Lua through the ToLua binding layer, so scripts can read
 * and write its id, timing values and callback delegates. Register must run against a LuaState
 * first; it names each static wrapper as the handler for Lua equality, string conversion or a
 * property getter or setter. Every wrapper follows the same calling convention: the Lua stack
 * holds the instance at index 1 and, for setters, the new value at index 2. Any exception is
 * turned into a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;
using UnityEngine;
public class TriggerEventWrap
{
	/// <summary>
	/// BeginClass declares TriggerEvent with MonoBehaviour as its base, so members registered for
	/// the base can be reached from Lua as well. Every RegFunction and RegVar call must come
	/// between BeginClass and EndClass to attach to this class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TriggerEvent), typeof(MonoBehaviour));
		// The __eq metamethod routes Lua's == operator on two TriggerEvent values to op_Equality
		// instead of Lua's default reference comparison.
		L.RegFunction("__eq", new LuaCSFunction(TriggerEventWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, making the property both readable and writable
		// from Lua.
		L.RegVar("id", new LuaCSFunction(TriggerEventWrap.get_id), new LuaCSFunction(TriggerEventWrap.set_id));
		L.RegVar("TriggerStayInterval", new LuaCSFunction(TriggerEventWrap.get_TriggerStayInterval), new LuaCSFunction(TriggerEventWrap.set_TriggerStayInterval));
		L.RegVar("lastStayTime", new LuaCSFunction(TriggerEventWrap.get_lastStayTime), new LuaCSFunction(TriggerEventWrap.set_lastStayTime));
		L.RegVar("onEnterAction", new LuaCSFunction(TriggerEventWrap.get_onEnterAction), new LuaCSFunction(TriggerEventWrap.set_onEnterAction));
		L.RegVar("onStayAction", new LuaCSFunction(TriggerEventWrap.get_onStayAction), new LuaCSFunction(TriggerEventWrap.set_onStayAction));
		L.RegVar("onExitAction", new LuaCSFunction(TriggerEventWrap.get_onExitAction), new LuaCSFunction(TriggerEventWrap.set_onExitAction));
		L.RegVar("onHitAction", new LuaCSFunction(TriggerEventWrap.get_onHitAction), new LuaCSFunction(TriggerEventWrap.set_onHitAction));
		L.EndClass();
	}

	/// <summary>
	/// Compares the two operands with UnityEngine.Object's overloaded ==, which treats a destroyed
	/// Unity object as equal to null. Pushes one boolean and returns 1, the count of results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Raises an error unless exactly two arguments are on the stack, which the __eq
			// metamethod supplies.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			// The handler receives no object and no message, so the error carries only the
			// exception itself.
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		// obj is declared outside the try so the catch can hand whatever was read from index 1 to
		// the exception helper together with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A null stack value casts without error and then fails on the member access below. A
			// value of another type throws InvalidCastException here. Both paths end in the catch.
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			int integer = triggerEvent.id;
			LuaDLL.lua_pushinteger(L, integer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerStayInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			float d = triggerEvent.TriggerStayInterval;
			// The float is widened to double because Lua numbers are doubles; the widening loses
			// no precision.
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TriggerStayInterval on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lastStayTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			float d = triggerEvent.lastStayTime;
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index lastStayTime on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEnterAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			Action<Collider> action = triggerEvent.onEnterAction;
			// The delegate is pushed as the single return value; the same pattern serves the stay,
			// exit and hit getters.
			ToLua.Push(L, action);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEnterAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onStayAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			Action<Collider> action = triggerEvent.onStayAction;
			ToLua.Push(L, action);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onStayAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onExitAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			Action<Collider> action = triggerEvent.onExitAction;
			ToLua.Push(L, action);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onExitAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onHitAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			// The hit callback takes a ControllerColliderHit, unlike the three Collider callbacks.
			Action<ControllerColliderHit> action = triggerEvent.onHitAction;
			ToLua.Push(L, action);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onHitAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			// luaL_checknumber raises a Lua error if index 2 is not a number. The cast to int
			// truncates toward zero, so 3.7 becomes 3 and -2.5 becomes -2.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			triggerEvent.id = id;
			// Setters return 0 because they push nothing onto the Lua stack.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerStayInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			// The double from Lua is narrowed to float, so a value such as 0.1 is stored only to
			// float precision.
			float triggerStayInterval = (float)LuaDLL.luaL_checknumber(L, 2);
			triggerEvent.TriggerStayInterval = triggerStayInterval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TriggerStayInterval on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lastStayTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			float lastStayTime = (float)LuaDLL.luaL_checknumber(L, 2);
			triggerEvent.lastStayTime = lastStayTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index lastStayTime on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEnterAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			// CheckDelegate turns the value at index 2 into an Action<Collider>. Assigning it
			// replaces any earlier handler rather than adding to it, so Lua holds a single
			// callback per event.
			Action<Collider> onEnterAction = (Action<Collider>)ToLua.CheckDelegate<Action<Collider>>(L, 2);
			triggerEvent.onEnterAction = onEnterAction;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEnterAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onStayAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			Action<Collider> onStayAction = (Action<Collider>)ToLua.CheckDelegate<Action<Collider>>(L, 2);
			triggerEvent.onStayAction = onStayAction;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onStayAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onExitAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			Action<Collider> onExitAction = (Action<Collider>)ToLua.CheckDelegate<Action<Collider>>(L, 2);
			triggerEvent.onExitAction = onExitAction;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onExitAction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onHitAction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TriggerEvent triggerEvent = (TriggerEvent)obj;
			// Same conversion as the Collider setters, but the value at index 2 is typed as an
			// Action<ControllerColliderHit>.
			Action<ControllerColliderHit> onHitAction = (Action<ControllerColliderHit>)ToLua.CheckDelegate<Action<ControllerColliderHit>>(L, 2);
			triggerEvent.onHitAction = onHitAction;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onHitAction on a nil value");
		}
		return result;
	}
}
