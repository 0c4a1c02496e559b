/*
 * Object pool keyed by runtime type. Fetch returns a queued instance of the requested type, or
 * creates one with its parameterless constructor when none is queued. Recycle queues an object
 * under its own type for reuse.
 */
using System;
using System.Collections.Generic;

//使用反射管理Socket接收到的消息
public class MessagePool
{
    private readonly Dictionary<Type, Queue<object>> dictionary = new Dictionary<Type, Queue<object>>();
    public static MessagePool Instance { get; } = new MessagePool();

    public object Fetch(Type type)
    {
        Queue<object> queue;

        if (!this.dictionary.TryGetValue(type, out queue))
        {
            queue = new Queue<object>();
            this.dictionary.Add(type, queue);
        }

        object obj;
        if (queue.Count > 0)
        {
            obj = queue.Dequeue();
        }
        else
        {
            obj = Activator.CreateInstance(type);
        }

        return obj;
    }

    public T Fetch<T>() where T : class
    {
        return (T) this.Fetch(typeof (T));
    }

    public void Recycle(object obj)
    {
        // Keyed by the runtime type, so a derived object is fetched again only by its derived
        // type. It is queued as is, without being reset.
        Type type = obj.GetType();

        Queue<object> queue;

        if (!this.dictionary.TryGetValue(type, out queue))
        {
            queue = new Queue<object>();
            this.dictionary.Add(type, queue);
        }

        queue.Enqueue(obj);
    }
}
