// Stand-in for UnityEngine's colliders: shapes in their transform's space used by Physics queries (no contact simulation).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();

        internal bool IsQueryable => m_Enabled && !m_Destroyed && gameObject != null && gameObject.activeInHierarchy;

        // The collider as a box in its transform's local space.
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);

        public Bounds bounds => IsQueryable ? Renderer.WorldBounds(transform, LocalBox) : new Bounds();

        public Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            return transform.TransformPoint(LocalBox.ClosestPoint(local));
        }

        // Ray against this shape (a box in its transform's space); rays starting inside do not hit.
        internal virtual bool Intersect(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Transform t = transform;
            Bounds box = LocalBox;
            Vector3 lo = t.InverseTransformPoint(ray.origin);
            Vector3 ld = t.InverseTransformPoint(ray.origin + ray.direction) - lo;
            if (box.Contains(lo)) return false;
            if (ld.sqrMagnitude < 1e-20f) return false;
            if (!box.IntersectRay(new Ray(lo, ld), out float _)) return false;
            float localT = EntryParam(box, lo, ld, out Vector3 localNormal);
            if (localT < 0f) return false;
            Vector3 worldPoint = t.TransformPoint(lo + ld * localT);
            float dist = Vector3.Dot(worldPoint - ray.origin, ray.direction);
            if (dist > maxDistance) return false;
            Vector3 n = t.TransformDirection(localNormal).normalized;
            hit = new RaycastHit { m_Point = worldPoint, m_Normal = n, m_Distance = dist, m_Collider = this };
            return true;
        }

        // Slab entry parameter along the unnormalized local direction, with the face normal hit.
        static float EntryParam(Bounds box, Vector3 o, Vector3 d, out Vector3 normal)
        {
            Vector3 a = box.min, b = box.max;
            float tmin = float.NegativeInfinity;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f) continue;
                float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
                float near = Math.Min(t1, t2);
                if (near > tmin)
                {
                    tmin = near;
                    normal = Vector3.zero;
                    normal[i] = d[i] > 0f ? -1f : 1f;
                }
            }
            return tmin;
        }

        internal virtual bool OverlapsSphere(Vector3 center, float radius)
            => (ClosestPoint(center) - center).sqrMagnitude <= radius * radius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox => new Bounds(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        internal override Bounds LocalBox => new Bounds(center, Vector3.one * radius * 2f);

        internal Vector3 WorldCenter => transform.TransformPoint(center);
        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool Intersect(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Vector3 c = WorldCenter;
            float r = WorldRadius;
            Vector3 oc = ray.origin - c;
            if (oc.sqrMagnitude <= r * r) return false;
            float b = Vector3.Dot(oc, ray.direction);
            float disc = b * b - (oc.sqrMagnitude - r * r);
            if (disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0f || t > maxDistance) return false;
            Vector3 p = ray.GetPoint(t);
            Vector3 n = (p - c).normalized;
            hit = new RaycastHit { m_Point = p, m_Normal = n, m_Distance = t, m_Collider = this };
            return true;
        }

        internal override bool OverlapsSphere(Vector3 point, float r)
        {
            float sum = WorldRadius + r;
            return (WorldCenter - point).sqrMagnitude <= sum * sum;
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call through a Collider
        /// reference uses the box from LocalBox; Unity's Collider.ClosestPoint gives the point on
        /// the sphere's surface either way.
        /// </summary>
        public new Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = WorldCenter, d = position - c;
            float r = WorldRadius;
            return d.sqrMagnitude <= r * r ? position : c + d.normalized * r;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;

        /// <summary>
        /// Raycasts, overlaps and closest points treat the capsule as this box, including the
        /// corners beyond its rounded ends, whereas Unity tests the true capsule shape.
        /// </summary>
        internal override Bounds LocalBox
        {
            get
            {
                Vector3 size = Vector3.one * radius * 2f;
                size[Mathf.Clamp(direction, 0, 2)] = Math.Max(height, radius * 2f);
                return new Bounds(center, size);
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }

        /// <summary>
        /// Queries test only this bounding box, whether or not convex is set, whereas Unity tests
        /// the mesh's triangles, or their convex hull when convex is set.
        /// </summary>
        internal override Bounds LocalBox
        {
            get
            {
                if (sharedMesh != null) return sharedMesh.bounds;
                Renderer r = gameObject.GetComponent<Renderer>();
                if (r != null) return r.LocalBounds;
                return new Bounds(Vector3.zero, Vector3.one);
            }
        }
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point => m_Point;
        public Vector3 normal => m_Normal;
        public float distance => m_Distance;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
    }

    // What OnCollisionEnter/Stay/Exit receive; the host builds it with the other collider.
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }
}
