/*
 * Holds one lazily created T per type argument, returned by GetInstance; Init and Dispose are
 * empty virtual hooks.
 */
using System;

public class Singleton<T> : IDisposable where T : new()
{
    public bool IsDisposed;

    static T _Singleton;

    public static T GetInstance()
    {
        if (Singleton<T>._Singleton == null)
        {
            Singleton<T>._Singleton = new T();
            new Singleton<T>().Init();
        }

        return Singleton<T>._Singleton;
    }

    public virtual void Init()
    {
    }

    public virtual void Dispose()
    {
    }
}
