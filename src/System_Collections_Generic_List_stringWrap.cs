/*
 * Exposes List<string> to Lua as List_string. Item reads take the list from stack slot 1, index it
 * and push the element as a Lua string, Count pushes an integer, and any C# exception is raised as
 * a Lua error instead of escaping.
 */
using System;
using LuaInterface;

/// <summary>Binds List&lt;string&gt; (the texts GameLoader.LoadFilesString gives) to Lua: Count and the items, 0-based as in C#.</summary>
public class System_Collections_Generic_List_stringWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<System.String>), typeof(System.Object), "List_string");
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
			System.Collections.Generic.List<System.String> obj = (System.Collections.Generic.List<System.String>)ToLua.CheckObject<System.Collections.Generic.List<System.String>>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj[arg0];
			LuaDLL.lua_pushstring(L, o);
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
			System.Collections.Generic.List<System.String> obj = (System.Collections.Generic.List<System.String>)ToLua.CheckObject<System.Collections.Generic.List<System.String>>(L, 1);
			// The index is truncated toward zero here too, e.g. 2.9 reads item 2; a negative index
			// or one equal to Count throws and becomes a Lua error.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj[arg0];
			LuaDLL.lua_pushstring(L, o);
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
			// ToObject does no type check, so a nil receiver yields null, the Count read throws,
			// and the catch names the nil Count access.
			o = ToLua.ToObject(L, 1);
			System.Collections.Generic.List<System.String> obj = (System.Collections.Generic.List<System.String>)o;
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
