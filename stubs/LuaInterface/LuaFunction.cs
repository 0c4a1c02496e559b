// Stand-in for ToLua's LuaFunction: a registry reference to a Lua function, called with protected calls.
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaFunction : IDisposable
    {
        readonly LuaState state;
        int reference;
        readonly Stack<Frame> frames = new Stack<Frame>();

        struct Frame
        {
            public int oldTop;
            public int resultPos;
        }

        internal LuaFunction(int reference, LuaState state)
        {
            this.reference = reference;
            this.state = state;
        }

        public bool IsAlive
        {
            get { return reference > 0 && state.L != IntPtr.Zero; }
        }

        IntPtr CheckAlive()
        {
            if (state.L == IntPtr.Zero)
            {
                throw new LuaException("the LuaState of this function has been disposed");
            }
            if (reference <= 0)
            {
                throw new LuaException("attempt to call a disposed LuaFunction");
            }
            return state.L;
        }

        internal void PushSelf(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        public void BeginPCall()
        {
            IntPtr L = CheckAlive();
            int top = LuaDLL.lua_gettop(L);
            LuaDLL.lua_checkstack(L, 32);
            state.PushTraceback(L);
            PushSelf(L);
            frames.Push(new Frame { oldTop = top, resultPos = top + 2 });
        }

        public void PCall()
        {
            IntPtr L = state.L;
            Frame frame = frames.Pop();
            int nArgs = LuaDLL.lua_gettop(L) - frame.oldTop - 2;
            if (LuaDLL.lua_pcall(L, nArgs, LuaDLL.LUA_MULTRET, frame.oldTop + 1) != LuaDLL.LUA_OK)
            {
                string err = LuaState.ErrorString(L, -1);
                LuaDLL.lua_settop(L, frame.oldTop);
                throw new LuaException(err);
            }
            frames.Push(frame);
        }

        public void EndPCall()
        {
            if (frames.Count > 0 && state.L != IntPtr.Zero)
            {
                LuaDLL.lua_settop(state.L, frames.Pop().oldTop);
            }
        }

        int NextResult()
        {
            Frame frame = frames.Pop();
            int pos = frame.resultPos++;
            frames.Push(frame);
            return pos;
        }

        public string CheckString()
        {
            return ToLua.CheckString(state.L, NextResult());
        }

        public T CheckValue<T>()
        {
            return (T)ToLua.CheckVariant(state.L, NextResult(), typeof(T));
        }

        public void Push(bool b)
        {
            LuaDLL.lua_pushboolean(state.L, b);
        }

        public void Push(int n)
        {
            LuaDLL.lua_pushinteger(state.L, n);
        }

        public void Push(double d)
        {
            LuaDLL.lua_pushnumber(state.L, d);
        }

        public void Push(string str)
        {
            LuaDLL.lua_pushstring(state.L, str);
        }

        public void Push(object obj)
        {
            ToLua.PushVariant(state.L, obj);
        }

        public void Call()
        {
            BeginPCall();
            PCall();
            EndPCall();
        }

        public void Call<T1>(T1 arg1)
        {
            BeginPCall();
            ToLua.PushVariant(state.L, arg1);
            PCall();
            EndPCall();
        }

        public void Call<T1, T2>(T1 arg1, T2 arg2)
        {
            BeginPCall();
            ToLua.PushVariant(state.L, arg1);
            ToLua.PushVariant(state.L, arg2);
            PCall();
            EndPCall();
        }

        // Calls with the given arguments; returns the first result converted to returnType (or null for void).
        internal object Invoke(object[] args, Type returnType)
        {
            BeginPCall();
            foreach (object arg in args)
            {
                ToLua.PushVariant(state.L, arg);
            }
            PCall();
            try
            {
                return returnType == typeof(void) ? null : ToLua.CheckVariant(state.L, NextResult(), returnType);
            }
            finally
            {
                EndPCall();
            }
        }

        /// <summary>
        /// The reference is released on the first call. ToLua's LuaBaseRef counts AddRef calls and
        /// releases it only when the count reaches zero.
        /// </summary>
        public void Dispose()
        {
            if (reference > 0 && state.L != IntPtr.Zero)
            {
                LuaDLL.luaL_unref(state.L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            }
            reference = -1;
        }
    }
}
