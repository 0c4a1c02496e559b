// Stand-in for UnityEngine's ParticleSystem: play state over frame time (duration, loop, start lifetime); no particles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's ParticleSystem also has members such as particleCount, Emit and Clear, which this
    /// stub lacks; it models only the timing of play, stop and pause.
    /// </summary>
    public class ParticleSystem : Component
    {
        // A view onto the system's settings, as Unity's module struct is.
        public struct MainModule
        {
            readonly ParticleSystem m_S;
            internal MainModule(ParticleSystem s) { m_S = s; }
            public float duration { get => m_S.m_Duration; set => m_S.m_Duration = value; }
            public bool loop { get => m_S.m_Loop; set => m_S.m_Loop = value; }
            public bool playOnAwake { get => m_S.m_PlayOnAwake; set => m_S.m_PlayOnAwake = value; }
            public float startLifetimeMultiplier { get => m_S.m_StartLifetime; set => m_S.m_StartLifetime = value; }
        }

        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal bool m_PlayOnAwake = true;
        internal float m_StartLifetime = 5f;

        [NonSerialized] bool m_Playing;
        [NonSerialized] bool m_Emitting;
        [NonSerialized] bool m_Paused;
        [NonSerialized] float m_StartedAt;
        [NonSerialized] float m_StoppedAt;
        [NonSerialized] float m_PausedElapsed;

        public MainModule main => new MainModule(this);

        float Elapsed => m_Paused ? m_PausedElapsed : Time.time - m_StartedAt;

        // Emits for the duration (forever when looping); the last particles live out their lifetime after that or after Stop.
        bool Alive
        {
            get
            {
                if (!m_Playing) return false;
                if (m_Emitting) return m_Loop || Elapsed < m_Duration + m_StartLifetime;
                return (m_Paused ? 0f : Time.time - m_StoppedAt) < m_StartLifetime;
            }
        }

        public bool isPlaying => Alive && !m_Paused;
        public bool isStopped => !Alive;
        public bool isPaused => m_Paused && Alive;

        internal override void BuiltinAwake()
        {
            if (m_PlayOnAwake) Begin();
        }

        void Begin()
        {
            m_Playing = true;
            m_Emitting = true;
            m_Paused = false;
            m_StartedAt = Time.time;
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
            => withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (p.m_Paused) { p.m_Paused = false; p.m_StartedAt = Time.time - p.m_PausedElapsed; }
                else if (!p.isPlaying || !p.m_Emitting) p.Begin();
            }
        }

        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (!p.m_Playing || !p.m_Emitting) continue;
                p.m_Emitting = false;
                p.m_Paused = false;
                p.m_StoppedAt = Time.time;
            }
        }

        public void Pause() => Pause(true);
        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (!p.m_Playing || p.m_Paused) continue;
                p.m_PausedElapsed = p.Elapsed;
                p.m_Paused = true;
            }
        }
    }
}
