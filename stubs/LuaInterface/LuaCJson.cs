// Stand-in for the lua-cjson module ToLua ships: cjson.encode / cjson.decode / cjson.null.
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LuaInterface
{
    internal static class LuaCJson
    {
        const int MaxDepth = 1000;

        public static void Open(LuaState state)
        {
            IntPtr L = state.L;
            int top = LuaDLL.lua_gettop(L);
            // Only encode, decode and null are registered. lua-cjson's configuration functions,
            // such as encode_sparse_array and cjson.new, are absent in this stub.
            LuaDLL.lua_createtable(L, 0, 3);
            int module = LuaDLL.lua_gettop(L);
            LuaDLL.lua_pushstring(L, "encode");
            state.PushFunction(L, Encode);
            LuaDLL.lua_rawset(L, module);
            LuaDLL.lua_pushstring(L, "decode");
            state.PushFunction(L, Decode);
            LuaDLL.lua_rawset(L, module);
            LuaDLL.lua_pushstring(L, "null");
            LuaDLL.lua_pushlightuserdata(L, IntPtr.Zero);
            LuaDLL.lua_rawset(L, module);

            LuaDLL.lua_pushstring(L, "_LOADED");
            LuaDLL.lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_pushstring(L, "cjson");
            LuaDLL.lua_pushvalue(L, module);
            LuaDLL.lua_rawset(L, -3);

            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LuaIndexes.LUA_RIDX_GLOBALS);
            LuaDLL.lua_pushstring(L, "cjson");
            LuaDLL.lua_pushvalue(L, module);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_settop(L, top);
        }

        static int Encode(IntPtr L)
        {
            if (LuaDLL.lua_gettop(L) != 1)
            {
                throw new LuaException("bad argument #1 to 'encode' (expected 1 argument)");
            }
            MemoryStream stream = new MemoryStream();
            // The relaxed encoder leaves '/' unescaped, whereas lua-cjson writes it as \/.
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, SkipValidation = true }))
            {
                WriteValue(L, 1, writer, 0);
            }
            LuaDLL.lua_pushbytes(L, stream.ToArray());
            return 1;
        }

        static void WriteValue(IntPtr L, int idx, Utf8JsonWriter writer, int depth)
        {
            int t = LuaDLL.lua_type(L, idx);
            switch (t)
            {
                case LuaDLL.LUA_TNIL:
                    writer.WriteNullValue();
                    return;
                case LuaDLL.LUA_TBOOLEAN:
                    writer.WriteBooleanValue(LuaDLL.lua_toboolean(L, idx) != 0);
                    return;
                case LuaDLL.LUA_TNUMBER:
                    if (LuaDLL.lua_isinteger(L, idx) != 0)
                    {
                        int isnum;
                        writer.WriteNumberValue(LuaDLL.lua_tointegerx(L, idx, out isnum));
                    }
                    else
                    {
                        double d = LuaDLL.lua_tonumber(L, idx);
                        if (double.IsNaN(d) || double.IsInfinity(d))
                        {
                            throw new LuaException("Cannot serialise number: must not be NaN or Infinity");
                        }
                        writer.WriteNumberValue(d);
                    }
                    return;
                case LuaDLL.LUA_TSTRING:
                    writer.WriteStringValue(LuaDLL.lua_tostring(L, idx));
                    return;
                case LuaDLL.LUA_TLIGHTUSERDATA:
                    if (LuaDLL.lua_touserdata(L, idx) == IntPtr.Zero)
                    {
                        writer.WriteNullValue();
                        return;
                    }
                    break;
                case LuaDLL.LUA_TTABLE:
                    WriteTable(L, idx, writer, depth + 1);
                    return;
            }
            throw new LuaException("Cannot serialise " + LuaDLL.lua_typenamestr(L, idx) + ": type not supported");
        }

        static void WriteTable(IntPtr L, int idx, Utf8JsonWriter writer, int depth)
        {
            if (depth > MaxDepth)
            {
                throw new LuaException("Cannot serialise, excessive nesting (" + depth + ")");
            }
            idx = LuaDLL.lua_absindex(L, idx);
            LuaDLL.lua_checkstack(L, 8);
            int isnum;
            long count = 0, max = 0;
            bool isArray = true;
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, idx) != 0)
            {
                if (LuaDLL.lua_isinteger(L, -2) != 0 && LuaDLL.lua_tointegerx(L, -2, out isnum) >= 1)
                {
                    max = Math.Max(max, LuaDLL.lua_tointegerx(L, -2, out isnum));
                }
                else
                {
                    isArray = false;
                }
                count++;
                LuaDLL.lua_pop(L, 1);
            }

            // A table with holes, such as {[1]=a,[3]=b}, is written as an object here. By default
            // lua-cjson writes it as an array padded with null.
            if (isArray && count > 0 && max == count)
            {
                writer.WriteStartArray();
                for (long i = 1; i <= max; i++)
                {
                    LuaDLL.lua_rawgeti(L, idx, i);
                    WriteValue(L, -1, writer, depth);
                    LuaDLL.lua_pop(L, 1);
                }
                writer.WriteEndArray();
                return;
            }

            writer.WriteStartObject();
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, idx) != 0)
            {
                string key;
                int kt = LuaDLL.lua_type(L, -2);
                if (kt == LuaDLL.LUA_TSTRING)
                {
                    key = LuaDLL.lua_tostring(L, -2);
                }
                else if (kt == LuaDLL.LUA_TNUMBER)
                {
                    key = LuaDLL.lua_isinteger(L, -2) != 0
                        ? LuaDLL.lua_tointegerx(L, -2, out isnum).ToString()
                        : LuaDLL.lua_tonumber(L, -2).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new LuaException("Cannot serialise " + LuaDLL.lua_typenamestr(L, -2) + ": table key must be a number or string");
                }
                writer.WritePropertyName(key);
                WriteValue(L, -1, writer, depth);
                LuaDLL.lua_pop(L, 1);
            }
            writer.WriteEndObject();
        }

        static int Decode(IntPtr L)
        {
            if (LuaDLL.lua_gettop(L) != 1)
            {
                throw new LuaException("bad argument #1 to 'decode' (expected 1 argument)");
            }
            string text = ToLua.CheckString(L, 1);
            if (text == null)
            {
                throw ToLua.ArgError(L, 1, "string");
            }
            using (JsonDocument doc = JsonDocument.Parse(text, new JsonDocumentOptions { MaxDepth = MaxDepth }))
            {
                PushElement(L, doc.RootElement);
            }
            return 1;
        }

        static void PushElement(IntPtr L, JsonElement e)
        {
            LuaDLL.lua_checkstack(L, 4);
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    LuaDLL.lua_createtable(L, 0, 0);
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        LuaDLL.lua_pushstring(L, p.Name);
                        PushElement(L, p.Value);
                        LuaDLL.lua_rawset(L, -3);
                    }
                    return;
                case JsonValueKind.Array:
                    LuaDLL.lua_createtable(L, e.GetArrayLength(), 0);
                    int i = 1;
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        PushElement(L, item);
                        LuaDLL.lua_rawseti(L, -2, i++);
                    }
                    return;
                case JsonValueKind.String:
                    LuaDLL.lua_pushstring(L, e.GetString());
                    return;
                case JsonValueKind.Number:
                    long n;
                    if (e.TryGetInt64(out n))
                    {
                        LuaDLL.lua_pushinteger(L, n);
                    }
                    else
                    {
                        LuaDLL.lua_pushnumber(L, e.GetDouble());
                    }
                    return;
                case JsonValueKind.True:
                    LuaDLL.lua_pushboolean(L, true);
                    return;
                case JsonValueKind.False:
                    LuaDLL.lua_pushboolean(L, false);
                    return;
                default:
                    LuaDLL.lua_pushlightuserdata(L, IntPtr.Zero);
                    return;
            }
        }
    }
}
