// Stand-in for UnityEngine's Physics, Rigidbody, CharacterController and LayerMask: queries computed from collider shapes and layers, bodies moved by their velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct LayerMask
    {
        // The project's layer settings.
        static readonly string[] s_Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "Map", "Water", "UI", "Ground", "Player", "Monster", "Friend",
            "Bowling", "Obstacle", "Coin", "Prop", "Effect", "Sandbox", "Weapon", "MonsterWeapon", "Penetrating", "Hall", "Model", "Enemy", "Body"
        };

        int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            if (layerNames == null) return 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) mask |= 1 << l;
            }
            return mask;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = -1;

        static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool autoSimulation { get; set; } = true;

        static IEnumerable<Collider> Colliders(int layerMask, bool triggers)
        {
            foreach (GameObject go in PlayerLoop.LiveGameObjects())
            {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                    if (c is Collider col && col.IsQueryable && (triggers || !col.isTrigger)) yield return col;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);

        // The nearest collider on the masked layers that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (RaycastHit h in Hits(ray, maxDistance, layerMask, queriesHitTriggers))
                if (!found || h.distance < hitInfo.distance) { hitInfo = h; found = true; }
            return found;
        }

        internal static List<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask, bool triggers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (ray.direction.sqrMagnitude < 1e-12f) return hits;
            foreach (Collider c in Colliders(layerMask, triggers))
                if (c.Intersect(ray, maxDistance, out RaycastHit h)) hits.Add(h);
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> r = new List<Collider>();
            foreach (Collider c in Colliders(layerMask, queriesHitTriggers))
                if (c.OverlapsSphere(position, radius)) r.Add(c);
            return r.ToArray();
        }

        internal static void Register(Rigidbody rb) { if (!s_Bodies.Contains(rb)) s_Bodies.Add(rb); }
        internal static void Unregister(Rigidbody rb) => s_Bodies.Remove(rb);

        // One step: non-kinematic bodies take forces, gravity and drag into velocity and move by it.
        public static void Simulate(float step)
        {
            foreach (Rigidbody rb in s_Bodies.ToArray())
                if (!rb.m_Destroyed && rb.gameObject.activeInHierarchy) rb.Step(step);
        }

        // A falling body stops on top of a solid collider it comes down onto (there is no other contact response).
        internal static void Support(Rigidbody rb, Vector3 before)
        {
            Collider own = rb.gameObject.GetComponentInChildren<Collider>();
            float drop = before.y - rb.transform.position.y;
            if (own == null || own.isTrigger || drop <= 0f) return;
            Bounds ob = own.bounds;
            float bottomBefore = ob.min.y + drop;
            foreach (Collider c in Colliders(AllLayers, false))
            {
                if (c.transform.IsChildOf(rb.transform)) continue;
                Rigidbody other = c.attachedRigidbody;
                if (other != null && !other.isKinematic) continue;
                Bounds cb = c.bounds;
                if (ob.max.x <= cb.min.x || ob.min.x >= cb.max.x || ob.max.z <= cb.min.z || ob.min.z >= cb.max.z) continue;
                float top = cb.max.y;
                if (bottomBefore >= top - 1e-4f && ob.min.y < top)
                {
                    rb.transform.position += new Vector3(0f, top - ob.min.y, 0f);
                    if (rb.m_Velocity.y < 0f) rb.m_Velocity.y = 0f;
                    ob = own.bounds;
                }
            }
        }

        internal static void ResetState()
        {
            s_Bodies.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }
    }

    public class Rigidbody : Component
    {
        [NonSerialized] internal Vector3 m_Velocity;
        [NonSerialized] Vector3 m_PendingAccel;

        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 velocity { get => m_Velocity; set => m_Velocity = value; }
        public Vector3 position { get => transform.position; set => transform.position = value; }

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        internal override void BuiltinAwake() => Physics.Register(this);
        internal override void BuiltinDestroy() => Physics.Unregister(this);

        /// <summary>
        /// This moves the transform at once, whereas Unity moves the body to the position during
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);

        // Force and Acceleration act over the next step; Impulse and VelocityChange change the velocity at once (Force and Impulse divided by mass).
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            float m = mass <= 0f ? 1f : mass;
            switch (mode)
            {
                case ForceMode.Force: m_PendingAccel += force / m; break;
                case ForceMode.Acceleration: m_PendingAccel += force; break;
                case ForceMode.Impulse: m_Velocity += force / m; break;
                case ForceMode.VelocityChange: m_Velocity += force; break;
            }
        }

        internal void Step(float dt)
        {
            Vector3 accel = m_PendingAccel;
            m_PendingAccel = Vector3.zero;
            if (isKinematic) return;
            Vector3 v = m_Velocity + accel * dt;
            if (useGravity) v += Physics.gravity * dt;
            v *= Mathf.Clamp01(1f - drag * dt);
            Vector3 w = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
            RigidbodyConstraints c = constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
            m_Velocity = v;
            angularVelocity = w;
            Vector3 before = transform.position;
            transform.position = before + v * dt;
            float angle = w.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 1e-6f) transform.rotation = Quaternion.AngleAxis(angle, w) * transform.rotation;
            if (detectCollisions) Physics.Support(this, before);
        }
    }

    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float skinWidth { get; set; } = 0.08f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        internal override Bounds LocalBox => new Bounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f));

        // Moves by the motion as given (no sliding against other colliders); grounded when it ends on a solid collider below.
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            float dt = Time.deltaTime;
            velocity = dt > 0f ? motion / dt : Vector3.zero;
            isGrounded = false;
            // Only None or Below is ever returned here; Unity's Move also reports Sides and Above,
            // which this stub never sets.
            if (motion.y > 0f) return CollisionFlags.None;
            Bounds b = bounds;
            Ray down = new Ray(new Vector3(b.center.x, b.min.y + skinWidth + 0.01f, b.center.z), Vector3.down);
            foreach (RaycastHit h in Physics.Hits(down, skinWidth + 0.02f - motion.y, Physics.AllLayers, false))
            {
                if (h.transform.IsChildOf(transform)) continue;
                isGrounded = true;
                float lift = h.point.y - b.min.y;
                if (lift > 0f) transform.position += new Vector3(0f, lift, 0f);
                return CollisionFlags.Below;
            }
            return CollisionFlags.None;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Vector3 v = new Vector3(speed.x, 0f, speed.z) + Physics.gravity * Time.deltaTime;
            Move(v * Time.deltaTime);
            return isGrounded;
        }
    }

    // What OnControllerColliderHit receives; the host builds it from the controller and the collider it touched.
    public class ControllerColliderHit
    {
        public ControllerColliderHit(CharacterController controller, Collider collider, Vector3 point, Vector3 normal, Vector3 moveDirection, float moveLength)
        {
            this.controller = controller; this.collider = collider; this.point = point; this.normal = normal; this.moveDirection = moveDirection; this.moveLength = moveLength;
        }

        public CharacterController controller { get; }
        public Collider collider { get; }
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Vector3 point { get; }
        public Vector3 normal { get; }
        public Vector3 moveDirection { get; }
        public float moveLength { get; }
    }
}
