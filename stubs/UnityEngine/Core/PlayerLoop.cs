// The frame loop the host calls once a frame, standing in for Unity's player loop (host API, not Unity's).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal enum WaitKind { NextFrame, Seconds, EndOfFrame, FixedUpdate, Operation, Coroutine }
        enum Phase { Idle, Start, Fixed, Coroutines, Update, LateUpdate, EndOfFrame }

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public bool dead;
        }

        public static float frameTime = 1f / 30f;
        public static event Action<float> onTweenUpdate;
        public static bool quitRequested;

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static readonly List<GameObject> s_Deferred = new List<GameObject>();
        static readonly MainThreadContext s_Context = new MainThreadContext();
        static int s_DeferDepth;
        static int s_FixedSteps;
        static Phase s_Phase = Phase.Idle;
        internal static int s_MainThreadId = Thread.CurrentThread.ManagedThreadId;

        internal static bool IsMainThread => Thread.CurrentThread.ManagedThreadId == s_MainThreadId;

        // Runs one frame.
        public static void RunFrame()
        {
            s_MainThreadId = Thread.CurrentThread.ManagedThreadId;
            EnsureContext();
            Time.s_FrameCount++;
            // Each frame advances time by exactly frameTime, which is 1/30 s unless changed, so 30
            // frames bring Time.time to 1; Unity instead sets deltaTime from how long the last
            // frame really took.
            Time.s_DeltaTime = frameTime;
            Time.s_Time += frameTime;
            Input.BeginFrame();

            s_Phase = Phase.Start;
            FlushDeferred();
            RunStarts();

            s_Phase = Phase.Fixed;
            int steps = 0;
            float fdt = Time.fixedDeltaTime;
            // At most 50 fixed steps run in one frame, and when that cap is reached the fixed
            // clock is snapped to the frame clock, dropping the backlog; Unity instead limits
            // catch-up through Time.maximumDeltaTime.
            while (fdt > 0f && Time.s_FixedTime + fdt <= Time.s_Time + 1e-5f && steps < 50)
            {
                steps++;
                Time.s_FixedTime += fdt;
                Time.s_InFixedStep = true;
                try
                {
                    CallAll("FixedUpdate");
                    if (Physics.autoSimulation) Physics.Simulate(fdt);
                }
                finally { Time.s_InFixedStep = false; }
                s_FixedSteps++;
                ResumeCoroutines(WaitKind.FixedUpdate);
            }
            if (steps == 50) Time.s_FixedTime = Time.s_Time;

            s_Phase = Phase.Coroutines;
            TickOperations();
            // Coroutines waiting on yield null, WaitForSeconds, an AsyncOperation or another
            // coroutine resume here, before Update, whereas Unity resumes them after all Update
            // calls of the frame.
            ResumeCoroutines(WaitKind.NextFrame);
            RunInvokes();

            s_Phase = Phase.Update;
            RunStarts();
            CallAll("Update");
            s_Context.Execute();
            Animator.UpdateAll(Time.s_DeltaTime);
            Action<float> tween = onTweenUpdate;
            if (tween != null)
            {
                try { tween(Time.s_DeltaTime); }
                catch (Exception e) { Debug.LogException(e); }
            }

            s_Phase = Phase.LateUpdate;
            CallAll("LateUpdate");
            GUI.RunOnGUI(CollectRunning());

            s_Phase = Phase.EndOfFrame;
            ResumeCoroutines(WaitKind.EndOfFrame);
            RunDestroys();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Phase = Phase.Idle;
        }

        // Sends OnApplicationQuit to every live MonoBehaviour.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Object.IsAlive(mb) && mb.m_AwakeCalled) CallLifecycle(mb, "OnApplicationQuit");
        }

        // Sends OnApplicationPause(paused) to every live MonoBehaviour.
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Object.IsAlive(mb) && mb.m_AwakeCalled) MessageCache.Call(mb, "OnApplicationPause", paused, true, out _);
        }

        // Sends OnApplicationFocus(focused) to every live MonoBehaviour.
        public static void ApplicationFocus(bool focused)
        {
            Application.s_IsFocused = focused;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Object.IsAlive(mb) && mb.m_AwakeCalled) MessageCache.Call(mb, "OnApplicationFocus", focused, true, out _);
        }

        // Destroys every object and clears state (for tests).
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (Object.IsAlive(go) && go.transform.m_Parent == null) DestroyNow(go);
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_PendingDestroys.Clear();
            s_Operations.Clear();
            s_Deferred.Clear();
            s_DeferDepth = 0;
            s_FixedSteps = 0;
            s_Phase = Phase.Idle;
            quitRequested = false;
            Time.Reset();
            Input.ResetState();
            Screen.ResetState();
            SceneManagement.SceneManager.ResetState();
            PlayerPrefs.ResetCache();
            Physics.ResetState();
            Animator.ResetState();
            Camera.ResetState();
            TextEditor.s_Clipboard = "";
        }

        // ---- internal: registry ----
        internal static void RegisterGameObject(GameObject go) => s_GameObjects.Add(go);
        internal static void RegisterBehaviour(MonoBehaviour mb) => s_Behaviours.Add(mb);

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            for (int i = 0; i < s_GameObjects.Count; i++)
            {
                GameObject go = s_GameObjects[i];
                if (!go.m_Destroyed) yield return go;
            }
        }

        // The frame thread gets the posting context when it has none (a host program; test runners keep theirs).
        internal static void EnsureContext()
        {
            if (SynchronizationContext.Current == null) SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        // Like Unity's synchronization context: continuations posted from other threads run on the frame thread after Update.
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> m_Queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state) => m_Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using (ManualResetEventSlim done = new ManualResetEventSlim())
                {
                    Post(x => { try { d(x); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            internal void Execute()
            {
                int n = m_Queue.Count;
                while (n-- > 0 && m_Queue.TryDequeue(out var item))
                {
                    try { item.Key(item.Value); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }

        // ---- internal: activation ----
        internal static void BeginDefer() => s_DeferDepth++;

        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0) return;
            s_DeferDepth = 0;
            FlushDeferred();
        }

        static void FlushDeferred()
        {
            while (s_Deferred.Count > 0)
            {
                GameObject[] list = s_Deferred.ToArray();
                s_Deferred.Clear();
                foreach (GameObject go in list) Refresh(go, true);
            }
        }

        // Brings every behaviour under go in line with its active/enabled state (Awake, OnEnable, OnDisable, Start queue).
        internal static void Refresh(GameObject go, bool hierarchy)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            if (s_DeferDepth > 0)
            {
                if (!s_Deferred.Contains(go)) s_Deferred.Add(go);
                return;
            }
            RefreshTree(go);
        }

        static void RefreshTree(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || !ReferenceEquals(c.m_GameObject, go)) continue;
                bool active = go.activeInHierarchy;
                if (c is MonoBehaviour mb)
                {
                    if (active)
                    {
                        if (!mb.m_AwakeCalled)
                        {
                            mb.m_AwakeCalled = true;
                            CallLifecycle(mb, "Awake");
                            if (mb.m_Destroyed || !go.activeInHierarchy) continue;
                        }
                        if (mb.m_Enabled && !mb.m_EnableCalled)
                        {
                            mb.m_EnableCalled = true;
                            CallLifecycle(mb, "OnEnable");
                        }
                        else if (!mb.m_Enabled && mb.m_EnableCalled)
                        {
                            mb.m_EnableCalled = false;
                            CallLifecycle(mb, "OnDisable");
                        }
                        if (mb.m_Enabled && !mb.m_StartCalled && !mb.m_StartQueued)
                        {
                            mb.m_StartQueued = true;
                            s_StartQueue.Add(mb);
                        }
                    }
                    else
                    {
                        if (mb.m_EnableCalled)
                        {
                            mb.m_EnableCalled = false;
                            CallLifecycle(mb, "OnDisable");
                        }
                        StopCoroutines(mb);
                    }
                }
                else if (active && !c.m_BuiltinAwoken)
                {
                    c.m_BuiltinAwoken = true;
                    try { c.BuiltinAwake(); } catch (Exception e) { Debug.LogException(e); }
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                RefreshTree(child.m_GameObject);
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour[] list = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_StartCalled || !mb.m_EnableCalled) continue;
                    mb.m_StartCalled = true;
                    CallLifecycle(mb, "Start");
                }
            }
        }

        internal static List<MonoBehaviour> CollectRunning()
        {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            for (int i = 0; i < s_Behaviours.Count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_Destroyed && mb.m_StartCalled && mb.m_EnableCalled) r.Add(mb);
            }
            return r;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in CollectRunning())
                if (!mb.m_Destroyed && mb.m_EnableCalled) CallLifecycle(mb, message);
        }

        internal static void CallLifecycle(MonoBehaviour mb, string message)
        {
            MethodInfo m = MessageCache.Find(mb.GetType(), message, false);
            if (m == null || m.GetParameters().Length != 0) return;
            object result = null;
            try { result = m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, mb); }
            if (result is IEnumerator routine && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy)
                StartCoroutine(mb, routine);
        }

        // ---- internal: destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            // An asset GameObject is destroyed at once here rather than at the end of the frame;
            // Unity refuses to destroy assets this way and logs an error instead.
            if (obj is GameObject g && g.m_IsAsset) { DestroyNow(obj); return; }
            s_PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.s_Time + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            if (s_PendingDestroys.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = s_PendingDestroys.Count - 1; i >= 0; i--)
            {
                if (s_PendingDestroys[i].Value <= Time.s_Time + 1e-6f)
                {
                    due.Insert(0, s_PendingDestroys[i]);
                    s_PendingDestroys.RemoveAt(i);
                }
            }
            foreach (var kv in due)
                if (Object.IsAlive(kv.Key)) DestroyNow(kv.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform t)
            {
                if (t.m_GameObject != null && t.m_GameObject.m_IsAsset) DestroyGameObject(t.m_GameObject);
                else Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed) return;
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            if (!go.m_IsAsset)
            {
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_EnableCalled && !mb.m_Destroyed)
                        {
                            mb.m_EnableCalled = false;
                            CallLifecycle(mb, "OnDisable");
                        }
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_AwakeCalled && !mb.m_Destroyed)
                            CallLifecycle(mb, "OnDestroy");
            }
            Transform parent = go.transform.m_Parent;
            if (parent != null) parent.m_Children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) Forget(mb);
                    else c.BuiltinDestroy();
                }
                s_GameObjects.Remove(g);
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform t in go.transform.m_Children.ToArray()) Collect(t.m_GameObject, all);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_EnableCalled) { mb.m_EnableCalled = false; CallLifecycle(mb, "OnDisable"); }
                if (mb.m_AwakeCalled) CallLifecycle(mb, "OnDestroy");
                Forget(mb);
            }
            else c.BuiltinDestroy();
            c.m_Destroyed = true;
            c.m_GameObject?.DetachComponent(c);
        }

        static void Forget(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            CancelInvoke(mb, null);
        }

        // ---- internal: coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
                if (ReferenceEquals(c.m_Owner, owner)) c.m_Done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                if (c.m_Owner.m_Destroyed || c.m_Stack.Count == 0) { c.m_Done = true; return; }
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_Owner);
                    c.m_Done = true;
                    return;
                }
                if (c.m_Done) return;
                if (!moved) { c.m_Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                SetWait(c, y);
                return;
            }
        }

        static void SetWait(Coroutine c, object y)
        {
            c.m_WaitObject = y;
            switch (y)
            {
                case WaitForSeconds w:
                    c.m_Wait = WaitKind.Seconds;
                    c.m_ResumeTime = Time.s_Time + w.m_Seconds;
                    break;
                case WaitForEndOfFrame _:
                    c.m_Wait = WaitKind.EndOfFrame;
                    c.m_ResumeFrame = s_Phase != Phase.Idle && s_Phase < Phase.EndOfFrame ? Time.s_FrameCount : Time.s_FrameCount + 1;
                    break;
                case WaitForFixedUpdate _:
                    c.m_Wait = WaitKind.FixedUpdate;
                    c.m_ResumeFrame = s_FixedSteps + 1;
                    break;
                case AsyncOperation _:
                    c.m_Wait = WaitKind.Operation;
                    c.m_ResumeFrame = Time.s_FrameCount + 1;
                    break;
                case Coroutine _:
                    c.m_Wait = WaitKind.Coroutine;
                    break;
                default:
                    c.m_Wait = WaitKind.NextFrame;
                    c.m_ResumeFrame = Time.s_FrameCount + 1;
                    break;
            }
        }

        static bool Ready(Coroutine c, WaitKind phase)
        {
            switch (c.m_Wait)
            {
                case WaitKind.NextFrame: return phase == WaitKind.NextFrame && Time.s_FrameCount >= c.m_ResumeFrame;
                case WaitKind.Seconds: return phase == WaitKind.NextFrame && Time.s_Time >= c.m_ResumeTime - 1e-6f;
                case WaitKind.Operation: return phase == WaitKind.NextFrame && Time.s_FrameCount >= c.m_ResumeFrame && ((AsyncOperation)c.m_WaitObject).isDone;
                case WaitKind.Coroutine: return phase == WaitKind.NextFrame && ((Coroutine)c.m_WaitObject).m_Done;
                case WaitKind.EndOfFrame: return phase == WaitKind.EndOfFrame && Time.s_FrameCount >= c.m_ResumeFrame;
                case WaitKind.FixedUpdate: return phase == WaitKind.FixedUpdate && s_FixedSteps >= c.m_ResumeFrame;
            }
            return false;
        }

        static void ResumeCoroutines(WaitKind phase)
        {
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                if (Ready(c, phase)) Step(c);
            }
        }

        // ---- internal: async operations ----
        internal static void AddOperation(AsyncOperation op)
        {
            if (!s_Operations.Contains(op)) s_Operations.Add(op);
        }

        static void TickOperations()
        {
            foreach (AsyncOperation op in s_Operations.ToArray())
            {
                if (!op.isDone)
                {
                    try { op.Tick(); } catch (Exception e) { Debug.LogException(e); }
                }
            }
            s_Operations.RemoveAll(o => o.isDone);
        }

        // ---- internal: invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.s_Time + Math.Max(0f, time) });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.owner, owner) && (method == null || e.method == method)) e.dead = true;
            s_Invokes.RemoveAll(e => e.dead);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.dead) continue;
                if (e.owner.m_Destroyed) { e.dead = true; continue; }
                if (Time.s_Time + 1e-6f < e.time) continue;
                e.dead = true;
                if (!MessageCache.Call(e.owner, e.method, null, false, out _))
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
            s_Invokes.RemoveAll(e => e.dead);
        }
    }
}
