// Stand-in for UnityEngine's Debug and its logger: writes lines to the console and raises Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public class Logger
    {
        static readonly object s_Lock = new object();

        public bool logEnabled { get; set; } = true;

        internal void Write(LogType type, object message)
        {
            if (!logEnabled) return;
            Raise(message == null ? "Null" : message.ToString(), new StackTrace(2, false).ToString(), type);
        }

        internal void WriteException(Exception e)
        {
            if (!logEnabled || e == null) return;
            Raise(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
        }

        static void Raise(string condition, string stackTrace, LogType type)
        {
            lock (s_Lock) Console.Out.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            Application.RaiseLog(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        static readonly Logger s_Logger = new Logger();

        public static Logger unityLogger => s_Logger;

        public static void Log(object message) => s_Logger.Write(LogType.Log, message);
        /// <summary>
        /// This overload and the other context overloads below ignore the context argument, while
        /// Unity uses it to link the console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) => s_Logger.Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => s_Logger.Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => s_Logger.Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => s_Logger.Write(LogType.Warning, message);
        public static void LogError(object message) => s_Logger.Write(LogType.Error, message);
        public static void LogError(object message, Object context) => s_Logger.Write(LogType.Error, message);
        public static void LogException(Exception exception) => s_Logger.WriteException(exception);
        public static void LogException(Exception exception, Object context) => s_Logger.WriteException(exception);
    }
}
