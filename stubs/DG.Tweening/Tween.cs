// Stand-in for DOTween's Tween, Tweener and Sequence: timelines advanced by the frame loop's tween update.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Unset;
        internal bool autoKill = true;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool started;
        internal bool completed;
        internal Sequence owner;
        internal float delayElapsed;
        internal float position;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal TweenCallback onUpdate;

        internal abstract Ease DefaultEase { get; }

        internal abstract void Startup();

        internal abstract void Apply(float easedTime);

        internal float TotalDuration
        {
            get
            {
                if (duration <= 0f) return 0f;
                return loops < 0 ? float.PositiveInfinity : duration * loops;
            }
        }

        internal bool TargetGone
        {
            get { return target is UnityEngine.Object uo && uo == null; }
        }

        // Called once a frame for a tween that no sequence owns.
        internal void Update(float dt)
        {
            if (!active || !isPlaying || completed) return;
            if (TargetGone)
            {
                DoKill(false);
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            Goto(position + dt);
        }

        // Places the tween at a time of its own timeline (delay excluded) and raises its callbacks.
        internal void Goto(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            float total = TotalDuration;
            if (to > total) to = total;
            if (to < 0f) to = 0f;
            position = to;
            bool done = to >= total;
            int loopIndex;
            float t;
            if (done)
            {
                loopIndex = duration <= 0f ? 0 : Math.Max(loops, 1) - 1;
                t = 1f;
            }
            else
            {
                loopIndex = (int)(to / duration);
                t = (to - loopIndex * duration) / duration;
            }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) t = 1f - t;
            Ease e = ease == Ease.Unset ? DefaultEase : ease;
            Apply(EaseCurve.Evaluate(e, t));
            if (!active) return;
            onUpdate?.Invoke();
            if (!done)
            {
                completed = false;
                return;
            }
            if (completed || !active) return;
            completed = true;
            if (owner == null) isPlaying = false;
            onComplete?.Invoke();
            if (owner == null && autoKill) DoKill(false);
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete && !float.IsPositiveInfinity(TotalDuration))
            {
                Goto(TotalDuration);
                if (!active) return;
            }
            active = false;
            isPlaying = false;
            onKill?.Invoke();
            OnKilled();
        }

        internal virtual void OnKilled()
        {
        }
    }

    public abstract class Tweener : Tween
    {
        internal override Ease DefaultEase { get { return Ease.OutQuad; } }
    }

    // A tweener whose start value is read when it first runs and whose value is written by a closure.
    internal sealed class ClosureTweener : Tweener
    {
        readonly Action startup;
        readonly Action<float> apply;

        internal ClosureTweener(object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup()
        {
            startup?.Invoke();
        }

        internal override void Apply(float easedTime)
        {
            apply(easedTime);
        }
    }

    public sealed class Sequence : Tween
    {
        struct Entry
        {
            public float start;
            public Tween tween;
        }

        readonly List<Entry> entries = new List<Entry>();
        float lastInsertTime;
        float lastTime;

        internal override Ease DefaultEase { get { return Ease.Linear; } }

        internal void DoInsert(float at, Tween t)
        {
            if (!active || t == null || !t.active || t.owner != null || t == this) return;
            t.owner = this;
            if (t.loops < 0) t.loops = 1;
            lastInsertTime = at;
            float start = at + t.delay;
            entries.Add(new Entry { start = start, tween = t });
            float end = start + t.TotalDuration;
            if (end > duration) duration = end;
        }

        internal void DoAppend(Tween t)
        {
            DoInsert(duration, t);
        }

        internal void DoJoin(Tween t)
        {
            DoInsert(lastInsertTime, t);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float easedTime)
        {
            float time = easedTime * duration;
            bool backwards = time < lastTime;
            lastTime = time;
            int n = entries.Count;
            for (int k = 0; k < n; k++)
            {
                Entry e = entries[backwards ? n - 1 - k : k];
                Tween t = e.tween;
                if (!t.active || t.TargetGone) continue;
                float local = time - e.start;
                if (local < 0f && !t.started) continue;
                float clamped = Math.Min(Math.Max(local, 0f), t.TotalDuration);
                if (t.started && clamped == t.position) continue;
                t.Goto(clamped);
                if (!active) return;
            }
        }

        internal override void OnKilled()
        {
            foreach (Entry e in entries) e.tween.DoKill(false);
        }
    }

    // Keeps the running tweens and advances them on the frame loop's tween update.
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            UnityEngine.PlayerLoop.onTweenUpdate += Update;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Every tween moves by the hook's dt; there is no DOTween.timeScale, per-tween time scale
        /// or SetUpdate update type here.
        /// </summary>
        static void Update(float dt)
        {
            Tween[] running = tweens.ToArray();
            foreach (Tween t in running)
            {
                if (!t.active || t.owner != null) continue;
                try
                {
                    t.Update(dt);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }

        internal static int KillByTarget(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.owner == null && ReferenceEquals(t.target, target))
                {
                    t.DoKill(complete);
                    count++;
                }
            }
            return count;
        }
    }
}
