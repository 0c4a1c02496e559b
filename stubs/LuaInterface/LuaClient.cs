// Stand-in for ToLua's LuaClient: the MonoBehaviour that creates, binds, starts and releases the Lua VM.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace LuaInterface
{
    public class LuaClient : MonoBehaviour
    {
        public static LuaClient Instance { get; protected set; }

        protected LuaState luaState = null;

        protected virtual LuaFileUtils InitLoader()
        {
            return LuaFileUtils.Instance;
        }

        protected virtual void OpenLibs()
        {
            // Only the standard libraries are opened here. ToLua's OpenLibs also opens cjson and
            // other native modules, so cjson needs an explicit OpenCJson call.
            LuaDLL.luaL_openlibs(luaState.L);
        }

        protected void OpenCJson()
        {
            LuaCJson.Open(luaState);
        }

        // Runs the project's LuaBinder.Bind(LuaState), found by name in this client's own assembly or
        // else in the loaded assemblies.
        protected virtual void Bind()
        {
            List<Assembly> assemblies = new List<Assembly> { GetType().Assembly };
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            MethodInfo bind = null;
            foreach (Assembly assembly in assemblies)
            {
                Type binder = assembly.GetType("LuaBinder");
                if (binder != null)
                {
                    bind = binder.GetMethod("Bind", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(LuaState) }, null);
                    if (bind != null)
                    {
                        break;
                    }
                }
            }
            if (bind == null)
            {
                Debugger.LogWarning("LuaBinder.Bind(LuaState) not found, no C# class is bound to Lua");
                return;
            }
            try
            {
                bind.Invoke(null, new object[] { luaState });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        protected virtual void Awake()
        {
            Instance = this;
            Init();
        }

        protected void Init()
        {
            InitLoader();
            luaState = new LuaState();
            OpenLibs();
            luaState.LuaSetTop(0);
            Bind();
            luaState.Start();
            OnLoadFinished();
        }

        protected virtual void OnLoadFinished()
        {
        }

        void CloseState()
        {
            if (luaState != null)
            {
                LuaState state = luaState;
                luaState = null;
                state.Dispose();
            }
            if (Instance == this)
            {
                Instance = null;
            }
        }

        protected void OnDestroy()
        {
            CloseState();
        }

        protected void OnApplicationQuit()
        {
            CloseState();
        }
    }
}
