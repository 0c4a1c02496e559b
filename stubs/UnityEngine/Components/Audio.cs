// Stand-in for UnityEngine's audio: clips with a length, sources that "play" for the clip's length of frame time (no sound).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal float m_Length;
        public float length => m_Length;
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized] bool m_Playing;
        [NonSerialized] bool m_Paused;
        [NonSerialized] float m_StartTime;
        [NonSerialized] float m_PausedPosition;
        [NonSerialized] float m_OneShotEnd = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;

        float Position => m_Paused ? m_PausedPosition : (Time.time - m_StartTime) * Math.Abs(pitch);

        /// <summary>
        /// Only a getter exists here, while Unity's AudioSource.time can also be set to seek within
        /// the clip.
        /// </summary>
        public float time
        {
            get
            {
                if (!m_Playing || clip == null) return 0f;
                return loop && clip.length > 0f ? Position % clip.length : Math.Min(Position, clip.length);
            }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Paused && Time.time < m_OneShotEnd) return true;
                if (!m_Playing || m_Paused || clip == null || !enabled || !gameObject.activeInHierarchy) return false;
                return loop || Position < clip.length;
            }
        }

        internal override void BuiltinAwake()
        {
            if (playOnAwake && clip != null && enabled) Play();
        }

        public void Play()
        {
            m_Playing = clip != null;
            m_Paused = false;
            m_StartTime = Time.time;
        }

        // Only the last one-shot is tracked: isPlaying stays true for its length.
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        /// <summary>
        /// The volumeScale argument is ignored here, while Unity uses it to scale the one-shot's
        /// volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            m_OneShotEnd = Math.Max(m_OneShotEnd, Time.time + clip.length);
        }

        public void Stop()
        {
            m_OneShotEnd = -1f;
            m_Playing = false;
            m_Paused = false;
        }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_PausedPosition = Position;
            m_Paused = true;
        }
    }
}
