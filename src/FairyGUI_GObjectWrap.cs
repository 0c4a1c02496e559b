/*
 * Gives Lua GObject's asCom, asList and asGraph as fields with no setter registered. Each getter
 * reads the receiver from index 1, casts it and pushes the result of the conversion.
 */
using System;
using LuaInterface;

/// <summary>Binds FairyGUI's GObject to Lua for the casts that lead from a panel's child to a GComponent, GList or GGraph.</summary>
public class FairyGUI_GObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FairyGUI.GObject), typeof(System.Object));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("asCom", get_asCom, null);
		L.RegVar("asList", get_asList, null);
		L.RegVar("asGraph", get_asGraph, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_asCom(IntPtr L)
	{
		// o is declared outside the try so that the catch can hand it, with the nil-index message,
		// to toluaL_exception.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// ToObject does no type check, so a receiver that is no GObject fails at this cast and
			// lands in the catch.
			FairyGUI.GObject obj = (FairyGUI.GObject)o;
			FairyGUI.GComponent ret = obj.asCom;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index asCom on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_asList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FairyGUI.GObject obj = (FairyGUI.GObject)o;
			FairyGUI.GList ret = obj.asList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index asList on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_asGraph(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FairyGUI.GObject obj = (FairyGUI.GObject)o;
			FairyGUI.GGraph ret = obj.asGraph;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index asGraph on a nil value");
		}
	}
}
