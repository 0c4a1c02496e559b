// Stand-in for FairyGUI's Timers: callbacks run by the frame loop after an interval, a number of times.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void TimerCallback(object param);

    public class Timers
    {
        class Item
        {
            public float interval;
            public int repeat;
            public TimerCallback callback;
            public object param;
            public float elapsed;
            public bool dead;
        }

        static Timers _inst;
        readonly List<Item> items = new List<Item>();

        Timers()
        {
            PlayerLoop.onTweenUpdate += Update;
        }

        public static Timers inst
        {
            get { return _inst ?? (_inst = new Timers()); }
        }

        // repeat 0 runs until removed.
        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam = null)
        {
            items.Add(new Item { interval = interval, repeat = repeat, callback = callback, param = callbackParam });
        }

        void Update(float dt)
        {
            foreach (Item it in items.ToArray())
            {
                if (it.dead) continue;
                it.elapsed += dt;
                if (it.elapsed < it.interval) continue;
                it.elapsed -= it.interval;
                if (it.elapsed > it.interval) it.elapsed = 0f;
                if (it.repeat > 0 && --it.repeat == 0) it.dead = true;
                try
                {
                    it.callback(it.param);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            items.RemoveAll(it => it.dead);
        }
    }

    public static class UIConfig
    {
        public static string defaultFont = "";
    }
}
