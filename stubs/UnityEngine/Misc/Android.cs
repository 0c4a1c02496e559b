// Stand-in for UnityEngine's AndroidJavaClass: the device and SDK side; each call is recorded and answered with a default value ("" / 0 / false: not done, unpaid).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        // Every call as "class.method(args)", in order.
        public static readonly List<string> Calls = new List<string>();

        readonly string m_ClassName;

        public AndroidJavaClass(string className) { m_ClassName = className; }

        void Record(string method, object[] args)
        {
            List<string> parts = new List<string>();
            if (args != null) foreach (object a in args) parts.Add(a == null ? "null" : a.ToString());
            lock (Calls) Calls.Add(m_ClassName + "." + method + "(" + string.Join(",", parts) + ")");
        }

        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
        }

        public void Dispose() { }
    }
}
