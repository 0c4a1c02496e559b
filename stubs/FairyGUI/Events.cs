// Stand-in for FairyGUI's event types: EventListener with its callbacks and EventContext.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();

    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender { get; internal set; }
        public string type { get; internal set; }
        public object data;
    }

    public class EventListener
    {
        readonly object owner;
        readonly List<object> callbacks = new List<object>();

        public EventListener(object owner, string type)
        {
            this.owner = owner;
            this.type = type;
        }

        public string type { get; }

        public bool isEmpty
        {
            get { return callbacks.Count == 0; }
        }

        /// <summary>
        /// A callback added twice is stored and run twice here; FairyGUI's Add removes an existing
        /// copy first, so each callback runs once.
        /// </summary>
        public void Add(EventCallback0 callback)
        {
            if (callback != null) callbacks.Add(callback);
        }

        public void Add(EventCallback1 callback)
        {
            if (callback != null) callbacks.Add(callback);
        }

        public void Set(EventCallback0 callback)
        {
            callbacks.Clear();
            Add(callback);
        }

        public void Set(EventCallback1 callback)
        {
            callbacks.Clear();
            Add(callback);
        }

        public void Clear()
        {
            callbacks.Clear();
        }

        public bool Call()
        {
            return Call(null);
        }

        // Runs every callback added so far, in order; answers whether any ran.
        public bool Call(object data)
        {
            if (callbacks.Count == 0) return false;
            EventContext context = new EventContext { sender = owner, type = type, data = data };
            foreach (object cb in callbacks.ToArray())
            {
                if (cb is EventCallback0 c0) c0();
                else ((EventCallback1)cb)(context);
            }
            return true;
        }
    }
}
