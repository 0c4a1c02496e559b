// Stand-in for ToLua's TypeChecker: tells whether the Lua values from a stack position fit C# types (overload choice).
using System;

namespace LuaInterface
{
    public static class TypeChecker
    {
        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3)); }
        public static bool CheckTypes<T1, T2, T3, T4>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3), typeof(T4)); }
        public static bool CheckTypes<T1, T2, T3, T4, T5>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5)); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6)); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6, T7>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7)); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6, T7, T8>(IntPtr L, int pos) { return CheckTypes(L, pos, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8)); }

        static bool CheckTypes(IntPtr L, int pos, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, types[i], pos + i))
                {
                    return false;
                }
            }
            return true;
        }

        static bool CheckType(IntPtr L, Type t, int pos)
        {
            int lt = LuaDLL.lua_type(L, pos);
            // bool and char are primitive types too, so in this stub they also need a Lua number,
            // and a Lua boolean never fits a bool parameter, unlike ToLua, where a boolean does.
            if (t.IsPrimitive)
            {
                return lt == LuaDLL.LUA_TNUMBER;
            }
            if (lt == LuaDLL.LUA_TNIL)
            {
                return !t.IsValueType;
            }
            if (t == typeof(string))
            {
                return lt == LuaDLL.LUA_TSTRING;
            }
            return lt == LuaDLL.LUA_TUSERDATA && t.IsInstanceOfType(ToLua.ToObject(L, pos));
        }
    }
}
