/*
 * Exposes List<int> to Lua as List_int. Each item read or Count read takes the list from stack
 * slot 1, calls the C# member and pushes one Lua integer. Any C# exception is raised as a Lua
 * error instead of escaping.
 */
using System;
using LuaInterface;

/// <summary>Binds List&lt;int&gt; (the ids FightManager.OverlapMemberInSphere gives) to Lua: Count and the items, 0-based as in C#.</summary>
public class System_Collections_Generic_List_intWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<System.Int32>), typeof(System.Object), "List_int");
		L.RegFunction("get_Item", new LuaCSFunction(get_Item));
		L.RegFunction(".geti", new LuaCSFunction(_geti));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Int32> obj = (System.Collections.Generic.List<System.Int32>)ToLua.CheckObject<System.Collections.Generic.List<System.Int32>>(L, 1);
			// The Lua number is truncated toward zero, so 1.7 reads item 1; an index below 0 or
			// not below Count throws in the indexer and surfaces as a Lua error.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Int32 o = obj[arg0];
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _geti(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<System.Int32> obj = (System.Collections.Generic.List<System.Int32>)ToLua.CheckObject<System.Collections.Generic.List<System.Int32>>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Int32 o = obj[arg0];
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = null;

		try
		{
			// Unchecked read: nil in slot 1 leaves o null, obj.Count throws, and the catch reports
			// it as indexing Count on a nil value.
			o = ToLua.ToObject(L, 1);
			System.Collections.Generic.List<System.Int32> obj = (System.Collections.Generic.List<System.Int32>)o;
			System.Int32 ret = obj.Count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Count on a nil value");
		}
	}
}
