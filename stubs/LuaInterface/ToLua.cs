// Stand-in for ToLua's ToLua helpers: reading arguments from and pushing values onto the Lua stack.
using System;
using System.Reflection;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object obj = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : "null");
            return 1;
        }

        internal static LuaException ArgError(IntPtr L, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, TypeNameAt(L, pos)));
        }

        static string TypeNameAt(IntPtr L, int pos)
        {
            LuaState state = LuaState.Get(L);
            if (state.IsObject(L, pos))
            {
                object o = state.GetObject(L, pos);
                return o != null ? GetTypeName(o.GetType()) : "null";
            }
            return LuaDLL.lua_typenamestr(L, pos);
        }

        internal static string GetTypeName(Type t)
        {
            if (t.IsGenericType)
            {
                string name = t.Name.Substring(0, t.Name.IndexOf('`'));
                Type[] args = t.GetGenericArguments();
                string[] names = new string[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    names[i] = GetTypeName(args[i]);
                }
                return name + "<" + string.Join(",", names) + ">";
            }
            return t.FullName ?? t.Name;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            switch (LuaDLL.lua_type(L, stackPos))
            {
                case LuaDLL.LUA_TSTRING:
                case LuaDLL.LUA_TNUMBER:
                    return LuaDLL.lua_tostring(L, stackPos);
                case LuaDLL.LUA_TNIL:
                case LuaDLL.LUA_TNONE:
                    return null;
            }
            throw ArgError(L, stackPos, "string");
        }

        public static string[] CheckStringArray(IntPtr L, int stackPos)
        {
            int t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaDLL.LUA_TNIL || t == LuaDLL.LUA_TNONE)
            {
                return null;
            }
            if (t == LuaDLL.LUA_TTABLE)
            {
                int n = (int)LuaDLL.lua_rawlen(L, stackPos);
                string[] array = new string[n];
                for (int i = 0; i < n; i++)
                {
                    int et = LuaDLL.lua_rawgeti(L, stackPos, i + 1);
                    if (et == LuaDLL.LUA_TSTRING || et == LuaDLL.LUA_TNUMBER)
                    {
                        array[i] = LuaDLL.lua_tostring(L, -1);
                    }
                    else if (et != LuaDLL.LUA_TNIL)
                    {
                        LuaDLL.lua_pop(L, 1);
                        throw ArgError(L, stackPos, "string[]");
                    }
                    LuaDLL.lua_pop(L, 1);
                }
                return array;
            }
            LuaState state = LuaState.Get(L);
            if (t == LuaDLL.LUA_TUSERDATA && state.IsObject(L, stackPos) && state.GetObject(L, stackPos) is string[])
            {
                return (string[])state.GetObject(L, stackPos);
            }
            throw ArgError(L, stackPos, "string[]");
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            int t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaDLL.LUA_TNIL || t == LuaDLL.LUA_TNONE)
            {
                return null;
            }
            LuaState state = LuaState.Get(L);
            if (t == LuaDLL.LUA_TUSERDATA && state.IsObject(L, stackPos))
            {
                object o = state.GetObject(L, stackPos);
                if (o == null || type.IsInstanceOfType(o))
                {
                    return o;
                }
            }
            throw ArgError(L, stackPos, GetTypeName(type));
        }

        public static T CheckObject<T>(IntPtr L, int stackPos)
        {
            return (T)CheckObject(L, stackPos, typeof(T));
        }

        // Converts any Lua value to its C# counterpart (tables have none and give null).
        public static object ToObject(IntPtr L, int stackPos)
        {
            switch (LuaDLL.lua_type(L, stackPos))
            {
                case LuaDLL.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(L, stackPos) != 0;
                case LuaDLL.LUA_TNUMBER:
                    return LuaDLL.lua_tonumber(L, stackPos);
                case LuaDLL.LUA_TSTRING:
                    return LuaDLL.lua_tostring(L, stackPos);
                case LuaDLL.LUA_TLIGHTUSERDATA:
                    return LuaDLL.lua_touserdata(L, stackPos);
                case LuaDLL.LUA_TFUNCTION:
                    return LuaState.Get(L).ToLuaFunction(L, stackPos);
                case LuaDLL.LUA_TUSERDATA:
                    LuaState state = LuaState.Get(L);
                    return state.IsObject(L, stackPos) ? state.GetObject(L, stackPos) : null;
            }
            return null;
        }

        public static Vector3 ToVector3(IntPtr L, int stackPos)
        {
            int t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaDLL.LUA_TTABLE)
            {
                return new Vector3(RawNumber(L, stackPos, "x"), RawNumber(L, stackPos, "y"), RawNumber(L, stackPos, "z"));
            }
            if (t == LuaDLL.LUA_TUSERDATA)
            {
                object o = ToObject(L, stackPos);
                if (o is Vector3)
                {
                    return (Vector3)o;
                }
            }
            return new Vector3(0, 0, 0);
        }

        static float RawNumber(IntPtr L, int table, string key)
        {
            table = LuaDLL.lua_absindex(L, table);
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_rawget(L, table);
            int isnum;
            double d = LuaDLL.lua_tonumberx(L, -1, out isnum);
            LuaDLL.lua_pop(L, 1);
            return isnum != 0 ? (float)d : 0f;
        }

        public static void Push(IntPtr L, Vector3 v)
        {
            // Pushes a plain table holding only x, y and z, with no metatable, so Lua code cannot
            // call Vector3 methods or operators on it; ToLua's own Push gives a Lua Vector3 that
            // carries the Vector3 metatable.
            LuaDLL.lua_createtable(L, 0, 3);
            PushField(L, "x", v.x);
            PushField(L, "y", v.y);
            PushField(L, "z", v.z);
        }

        static void PushField(IntPtr L, string key, float value)
        {
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_pushnumber(L, value);
            LuaDLL.lua_rawset(L, -3);
        }

        public static void Push(IntPtr L, UnityEngine.Object obj)
        {
            if (obj == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            PushObject(L, obj);
        }

        // Arrays go as userdata of the System.Array class LuaState registers (Length, items 0-based).
        public static void Push(IntPtr L, Array array)
        {
            PushObject(L, array);
        }

        public static void Push(IntPtr L, Delegate d)
        {
            if (d == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaDelegateBridge bridge = d.Target as LuaDelegateBridge;
            if (bridge != null && bridge.func.IsAlive)
            {
                bridge.func.PushSelf(L);
                return;
            }
            PushObject(L, d);
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaState.Get(L).PushObject(L, o);
        }

        public static void PushSealed<T>(IntPtr L, T o)
        {
            PushObject(L, o);
        }

        public static void PushValue<T>(IntPtr L, T o) where T : struct
        {
            PushObject(L, o);
        }

        public static T CheckDelegate<T>(IntPtr L, int stackPos) where T : Delegate
        {
            return (T)CheckDelegate(L, stackPos, typeof(T));
        }

        static Delegate CheckDelegate(IntPtr L, int stackPos, Type type)
        {
            int t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaDLL.LUA_TNIL || t == LuaDLL.LUA_TNONE)
            {
                return null;
            }
            if (t == LuaDLL.LUA_TFUNCTION)
            {
                return LuaDelegateBridge.Create(type, LuaState.Get(L).ToLuaFunction(L, stackPos));
            }
            object o = ToObject(L, stackPos);
            if (o != null && type.IsInstanceOfType(o))
            {
                return (Delegate)o;
            }
            throw ArgError(L, stackPos, GetTypeName(type));
        }

        // Pushes any C# value by its run-time type.
        internal static void PushVariant(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean:
                    LuaDLL.lua_pushboolean(L, (bool)o);
                    return;
                case TypeCode.String:
                    LuaDLL.lua_pushstring(L, (string)o);
                    return;
                case TypeCode.Char:
                    LuaDLL.lua_pushstring(L, o.ToString());
                    return;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    if (!o.GetType().IsEnum)
                    {
                        LuaDLL.lua_pushinteger(L, Convert.ToInt64(o));
                        return;
                    }
                    break;
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
                    return;
            }
            if (o.GetType().IsEnum)
            {
                LuaDLL.lua_pushinteger(L, Convert.ToInt64(o));
            }
            else if (o is Vector3)
            {
                Push(L, (Vector3)o);
            }
            else if (o is LuaFunction)
            {
                ((LuaFunction)o).PushSelf(L);
            }
            else if (o is Delegate)
            {
                Push(L, (Delegate)o);
            }
            else if (o is UnityEngine.Object)
            {
                Push(L, (UnityEngine.Object)o);
            }
            else
            {
                PushObject(L, o);
            }
        }

        // Reads the value at stackPos as type t, raising a LuaException when it does not fit.
        internal static object CheckVariant(IntPtr L, int stackPos, Type t)
        {
            if (t == typeof(string))
            {
                return CheckString(L, stackPos);
            }
            if (t == typeof(bool))
            {
                return LuaDLL.luaL_checkboolean(L, stackPos);
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, (long)LuaDLL.luaL_checknumber(L, stackPos));
            }
            if (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr) && t != typeof(char))
            {
                double d = LuaDLL.luaL_checknumber(L, stackPos);
                if (t == typeof(float) || t == typeof(double))
                {
                    return Convert.ChangeType(d, t);
                }
                return Convert.ChangeType((long)d, t);
            }
            if (t == typeof(Vector3))
            {
                return ToVector3(L, stackPos);
            }
            if (t == typeof(LuaFunction))
            {
                int lt = LuaDLL.lua_type(L, stackPos);
                if (lt == LuaDLL.LUA_TFUNCTION)
                {
                    return LuaState.Get(L).ToLuaFunction(L, stackPos);
                }
                if (lt == LuaDLL.LUA_TNIL || lt == LuaDLL.LUA_TNONE)
                {
                    return null;
                }
                throw ArgError(L, stackPos, "function");
            }
            if (typeof(Delegate).IsAssignableFrom(t))
            {
                return CheckDelegate(L, stackPos, t);
            }
            if (t == typeof(object))
            {
                return ToObject(L, stackPos);
            }
            return CheckObject(L, stackPos, t);
        }
    }

    // Target of delegates built from Lua functions; keeps the LuaFunction so Push gives the function back.
    internal sealed class LuaDelegateBridge
    {
        internal readonly LuaFunction func;

        LuaDelegateBridge(LuaFunction func)
        {
            this.func = func;
        }

        internal static Delegate Create(Type delegateType, LuaFunction func)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterInfo[] ps = invoke.GetParameters();
            bool isVoid = invoke.ReturnType == typeof(void);
            MethodInfo m = typeof(LuaDelegateBridge).GetMethod((isVoid ? "Act" : "Fun") + ps.Length, BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null)
            {
                throw new LuaException("cannot make a " + ToLua.GetTypeName(delegateType) + " from a Lua function");
            }
            Type[] types = new Type[ps.Length + (isVoid ? 0 : 1)];
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef)
                {
                    throw new LuaException("cannot make a " + ToLua.GetTypeName(delegateType) + " from a Lua function");
                }
                types[i] = ps[i].ParameterType;
            }
            if (!isVoid)
            {
                types[ps.Length] = invoke.ReturnType;
            }
            if (types.Length > 0)
            {
                m = m.MakeGenericMethod(types);
            }
            return Delegate.CreateDelegate(delegateType, new LuaDelegateBridge(func), m);
        }

        void Act0() { func.Invoke(new object[0], typeof(void)); }
        void Act1<A>(A a) { func.Invoke(new object[] { a }, typeof(void)); }
        void Act2<A, B>(A a, B b) { func.Invoke(new object[] { a, b }, typeof(void)); }
        void Act3<A, B, C>(A a, B b, C c) { func.Invoke(new object[] { a, b, c }, typeof(void)); }
        void Act4<A, B, C, D>(A a, B b, C c, D d) { func.Invoke(new object[] { a, b, c, d }, typeof(void)); }
        R Fun0<R>() { return (R)func.Invoke(new object[0], typeof(R)); }
        R Fun1<A, R>(A a) { return (R)func.Invoke(new object[] { a }, typeof(R)); }
        R Fun2<A, B, R>(A a, B b) { return (R)func.Invoke(new object[] { a, b }, typeof(R)); }
        R Fun3<A, B, C, R>(A a, B b, C c) { return (R)func.Invoke(new object[] { a, b, c }, typeof(R)); }
        R Fun4<A, B, C, D, R>(A a, B b, C c, D d) { return (R)func.Invoke(new object[] { a, b, c, d }, typeof(R)); }
    }
}
