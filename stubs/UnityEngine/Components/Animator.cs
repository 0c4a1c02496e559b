// Stand-in for UnityEngine's Animator and animation assets: holds the state played, advances its time each frame and fires the clip's events as messages.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
        public string functionName = "";
        public float time;
        public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
    }

    public sealed class AnimationClip : Object
    {
        List<AnimationEvent> m_Events = new List<AnimationEvent>();

        /// <summary>
        /// Both are settable here, and length starts at 1. In Unity, AnimationClip.length and
        /// isLooping are read-only and come from the clip's data.
        /// </summary>
        public float length { get; set; } = 1f;
        public bool isLooping { get; set; }

        // A copy of the clip's events, by time.
        public AnimationEvent[] events
        {
            get => m_Events.ToArray();
            set { m_Events = value == null ? new List<AnimationEvent>() : new List<AnimationEvent>(value); m_Events.Sort((a, b) => a.time.CompareTo(b.time)); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            if (evt == null) return;
            m_Events.Add(evt);
            m_Events.Sort((a, b) => a.time.CompareTo(b.time));
        }

        internal List<AnimationEvent> EventList => m_Events;

        // {"name":"idle","length":1.0,"loop":true,"events":[{"time":0.5,"functionName":"Hit","intParameter":1,"floatParameter":0,"stringParameter":""}]}
        internal static void Fill(AnimationClip clip, JsonElement e)
        {
            if (e.TryGetProperty("name", out JsonElement n) && n.ValueKind == JsonValueKind.String) clip.name = n.GetString();
            if (e.TryGetProperty("length", out JsonElement l)) clip.length = l.GetSingle();
            if (e.TryGetProperty("loop", out JsonElement lp)) clip.isLooping = lp.ValueKind == JsonValueKind.True;
            if (e.TryGetProperty("events", out JsonElement evs) && evs.ValueKind == JsonValueKind.Array)
                foreach (JsonElement ev in evs.EnumerateArray())
                {
                    AnimationEvent a = new AnimationEvent();
                    if (ev.TryGetProperty("time", out JsonElement t)) a.time = t.GetSingle();
                    if (ev.TryGetProperty("functionName", out JsonElement f)) a.functionName = f.GetString();
                    if (ev.TryGetProperty("intParameter", out JsonElement ip)) a.intParameter = ip.GetInt32();
                    if (ev.TryGetProperty("floatParameter", out JsonElement fp)) a.floatParameter = fp.GetSingle();
                    if (ev.TryGetProperty("stringParameter", out JsonElement sp)) a.stringParameter = sp.GetString();
                    clip.AddEvent(a);
                }
        }
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimationClip> m_Clips = new List<AnimationClip>();
        internal string m_DefaultState;

        public AnimationClip[] animationClips => m_Clips.ToArray();

        // {"default":"idle","clips":[{"name":"idle","length":1,"loop":true,"events":[...]}]}; states are named by their clips.
        internal void Fill(JsonElement e)
        {
            if (e.TryGetProperty("clips", out JsonElement clips) && clips.ValueKind == JsonValueKind.Array)
                foreach (JsonElement c in clips.EnumerateArray())
                {
                    AnimationClip clip = new AnimationClip();
                    AnimationClip.Fill(clip, c);
                    m_Clips.Add(clip);
                }
            if (e.TryGetProperty("default", out JsonElement d)) m_DefaultState = d.GetString();
            if (m_DefaultState == null && m_Clips.Count > 0) m_DefaultState = m_Clips[0].name;
        }

        internal AnimationClip Clip(string state) => m_Clips.Find(c => c.name == state);
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;

        public bool IsName(string name) => m_Name != null && (m_Name == name || "Base Layer." + m_Name == name);
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        public AnimationClip clip => m_Clip;
        /// <summary>
        /// The weight is fixed at 1 for the one current clip, because this stub keeps a single
        /// state and does no blending. Unity reports blend weights during transitions.
        /// </summary>
        public float weight => m_Clip != null ? 1f : 0f;
    }

    public class Animator : Behaviour
    {
        static readonly List<Animator> s_Animators = new List<Animator>();

        RuntimeAnimatorController m_Controller;
        [NonSerialized] string m_State;
        [NonSerialized] float m_StateTime;

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                m_State = null;
                EnterDefault();
            }
        }

        internal override void BuiltinAwake()
        {
            lock (s_Animators) if (!s_Animators.Contains(this)) s_Animators.Add(this);
            EnterDefault();
        }

        internal override void BuiltinDestroy()
        {
            lock (s_Animators) s_Animators.Remove(this);
        }

        void EnterDefault()
        {
            if (m_State == null && m_Controller != null && m_Controller.m_DefaultState != null) SetState(m_Controller.m_DefaultState, 0f);
        }

        void SetState(string name, float normalizedTime)
        {
            m_State = name;
            m_StateTime = normalizedTime * CurrentLength;
        }

        AnimationClip CurrentClip => m_Controller == null || m_State == null ? null : m_Controller.Clip(m_State);
        float CurrentLength { get { AnimationClip c = CurrentClip; return c != null && c.length > 0f ? c.length : 1f; } }

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);

        // Without a time the state restarts only when it is not the current one.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            // The layer argument is never read. The animator keeps one current state, where Unity
            // keeps one per layer.
            if (m_Controller != null && m_Controller.Clip(stateName) == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found");
                return;
            }
            if (m_State == stateName && float.IsNegativeInfinity(normalizedTime)) return;
            SetState(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
        }

        /// <summary>
        /// layerIndex is ignored as well, so every layer index reports the same single state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { m_Name = m_State, m_NormalizedTime = m_State == null ? 0f : m_StateTime / CurrentLength, m_Length = CurrentLength };

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip c = CurrentClip;
            return c == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { m_Clip = c } };
        }

        // Advances the state by deltaTime * speed and fires the events passed on the way.
        internal void Advance(float deltaTime)
        {
            float dt = deltaTime * speed;
            if (m_State == null || dt <= 0f) return;
            float from = m_StateTime, to = m_StateTime + dt;
            m_StateTime = to;
            AnimationClip c = CurrentClip;
            if (c == null || c.EventList.Count == 0) return;
            float len = c.length > 0f ? c.length : 1f;
            string state = m_State;
            List<AnimationEvent> fire = new List<AnimationEvent>();
            int lastCycle = c.isLooping ? (int)Math.Floor(to / len) : 0;
            for (int cycle = c.isLooping ? (int)Math.Floor(from / len) : 0; cycle <= lastCycle; cycle++)
                foreach (AnimationEvent e in c.EventList)
                {
                    float at = cycle * len + e.time;
                    if (at > from && at <= to || from == 0f && at == 0f) fire.Add(e);
                }
            foreach (AnimationEvent e in fire)
            {
                if (m_Destroyed || m_State != state) break;
                Fire(e, c);
            }
        }

        // Calls the event's function on the object's behaviours with the parameter its signature takes.
        void Fire(AnimationEvent e, AnimationClip clip)
        {
            bool received = false;
            foreach (Component comp in gameObject.m_Components.ToArray())
            {
                if (!(comp is MonoBehaviour mb) || !IsAlive(mb) || !mb.m_Enabled) continue;
                System.Reflection.MethodInfo m = MessageCache.Find(mb.GetType(), e.functionName, true);
                if (m == null) continue;
                object arg = null;
                var ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    if (pt == typeof(AnimationEvent)) arg = e;
                    else if (pt == typeof(float)) arg = e.floatParameter;
                    else if (pt == typeof(int)) arg = e.intParameter;
                    else if (pt == typeof(string)) arg = e.stringParameter;
                    else if (typeof(Object).IsAssignableFrom(pt)) arg = e.objectReferenceParameter;
                }
                received |= MessageCache.Call(mb, e.functionName, arg, ps.Length == 1, out _);
            }
            if (!received && e.messageOptions == SendMessageOptions.RequireReceiver)
                Debug.LogError("'" + gameObject.name + "' AnimationEvent '" + e.functionName + "' on animation '" + clip.name + "' has no receiver! Are you missing a component?");
        }

        // Called by PlayerLoop after Update.
        internal static void UpdateAll(float deltaTime)
        {
            Animator[] all;
            lock (s_Animators) all = s_Animators.ToArray();
            foreach (Animator a in all)
            {
                if (a.m_Destroyed || !a.enabled || a.gameObject == null || !a.gameObject.activeInHierarchy) continue;
                try { a.Advance(deltaTime); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }

        internal static void ResetState() { lock (s_Animators) s_Animators.Clear(); }
    }
}
