// Stand-in for ToLua's Debugger: forwards to UnityEngine.Debug.
using System;

namespace LuaInterface
{
    public static class Debugger
    {
        public static void Log(string str)
        {
            UnityEngine.Debug.Log(str);
        }

        public static void LogWarning(string str)
        {
            UnityEngine.Debug.LogWarning(str);
        }

        public static void LogError(string str)
        {
            UnityEngine.Debug.LogError(str);
        }

        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }

        public static void LogException(Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
    }
}
