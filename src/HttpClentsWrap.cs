/*
 * Exposes HttpClents methods to Lua as static tolua callbacks. Register maps each script-visible
 * name to a callback. Each callback checks the Lua stack, unwraps the HttpClents instance from
 * slot 1, forwards the remaining string or number arguments and pushes any result back. Scripts
 * call these with colon syntax, so slot 1 holds self and each expected argument count includes it.
 * C# exceptions become Lua errors instead of leaving the callback.
 */
using System;
using LuaInterface;

public class HttpClentsWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction between BeginClass and EndClass lands in the HttpClents table, and
		// __tostring lets Lua's tostring print the object.
		L.BeginClass(typeof(HttpClents), typeof(System.Object));
		L.RegFunction("SetHttpTimeOut", new LuaCSFunction(SetHttpTimeOut));
		L.RegFunction("GetCookie", new LuaCSFunction(GetCookie));
		L.RegFunction("GetContentAsync", new LuaCSFunction(GetContentAsync));
		L.RegFunction("GetCSharpContentAsync", new LuaCSFunction(GetCSharpContentAsync));
		L.RegFunction("PostContent", new LuaCSFunction(PostContent));
		L.RegFunction("PostImmediateContent", new LuaCSFunction(PostImmediateContent));
		L.RegFunction("PostCSharpContentAsync", new LuaCSFunction(PostCSharpContentAsync));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute gives AOT builds a native entry point for this static callback, and the int
	/// return tells Lua how many values were pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHttpTimeOut(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			// The Lua number arrives as a double and the cast truncates toward zero, so 2.9
			// becomes 2; no range check is made here.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetHttpTimeOut(arg0);
			return 0;
		}
		catch(Exception e)
		{
			// The caught exception becomes a Lua error raised in the calling script, so a C#
			// exception does not unwind through the native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCookie(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string o = obj.GetCookie(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetContentAsync(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// Nothing is pushed, so the Lua call gets no value back from GetContentAsync through
			// this callback.
			obj.GetContentAsync(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCSharpContentAsync(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.GetCSharpContentAsync(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PostContent(IntPtr L)
	{
		try
		{
			// PostContent, PostImmediateContent and PostCSharpContentAsync each take self plus
			// exactly two strings, passed through in stack order; a missing or extra argument
			// raises a Lua error before HttpClents is called.
			ToLua.CheckArgsCount(L, 3);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.PostContent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PostImmediateContent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.PostImmediateContent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PostCSharpContentAsync(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.PostCSharpContentAsync(arg0, arg1);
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
			HttpClents obj = (HttpClents)ToLua.CheckObject<HttpClents>(L, 1);
			// Only self is accepted, and the Lua userdata is left in place, so script variables
			// still refer to the same object after Dispose.
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
