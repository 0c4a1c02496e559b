// Stand-in for UnityEngine's Camera: projections computed from the transform, field of view (or orthographic size), near plane, viewport rect and Screen size; nothing renders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();

        float m_Aspect = -1f;

        /// <summary>
        /// Unity's Camera also has a farClipPlane, which this stub lacks, so nothing here clips
        /// points beyond a far distance.
        /// </summary>
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera tagged MainCamera on an active object.
        public static Camera main
        {
            get
            {
                lock (s_Cameras)
                    foreach (Camera c in s_Cameras)
                        if (IsAlive(c) && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        internal override void BuiltinAwake() { lock (s_Cameras) if (!s_Cameras.Contains(this)) s_Cameras.Add(this); }
        internal override void BuiltinDestroy() { lock (s_Cameras) s_Cameras.Remove(this); }

        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);

        public float aspect
        {
            get => m_Aspect > 0f ? m_Aspect : (pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f);
            set => m_Aspect = value;
        }

        // Camera-local point (x right, y up, z forward) to viewport (0..1, z = depth).
        Vector3 LocalToViewport(Vector3 l)
        {
            float hy = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * (Math.Abs(l.z) < 1e-12f ? 1e-12f : l.z);
            float hx = hy * aspect;
            return new Vector3((l.x / hx + 1f) * 0.5f, (l.y / hy + 1f) * 0.5f, l.z);
        }

        Vector3 ViewportToLocal(Vector3 v)
        {
            float hy = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * v.z;
            return new Vector3((v.x * 2f - 1f) * hy * aspect, (v.y * 2f - 1f) * hy, v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position) => LocalToViewport(Quaternion.Inverse(transform.rotation) * (position - transform.position));
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + transform.rotation * ViewportToLocal(position);

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        // From the near plane through the point; orthographic rays run along the camera's forward.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.forward : near - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));

        internal static void ResetState() { lock (s_Cameras) s_Cameras.Clear(); }
    }
}
