// Stand-in for UnityEngine's renderers and mesh filter: state holders (materials, enabled, bounds from mesh and transform); nothing renders.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Material[] m_Materials = new Material[0];
        [NonSerialized] bool[] m_Instanced = new bool[0];

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool isPartOfStaticBatch { get; internal set; }

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
                Instanced[0] = false;
            }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = new bool[m_Materials.Length]; }
        }

        // Reading material gives this renderer its own copy of the shared material (once).
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) return null;
                Instance(0);
                return m_Materials[0];
            }
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) Instance(i);
                return (Material[])m_Materials.Clone();
            }
            set => sharedMaterials = value;
        }

        bool[] Instanced
        {
            get
            {
                if (m_Instanced == null || m_Instanced.Length != m_Materials.Length) Array.Resize(ref m_Instanced, m_Materials.Length);
                return m_Instanced;
            }
        }

        void Instance(int i)
        {
            if (Instanced[i] || m_Materials[i] == null) return;
            Material copy = new Material(m_Materials[i]);
            copy.name = m_Materials[i].name + " (Instance)";
            m_Materials[i] = copy;
            m_Instanced[i] = true;
        }

        // Local-space bounds of what this renderer draws: the mesh's, else a unit box.
        internal virtual Bounds LocalBounds
        {
            get
            {
                MeshFilter mf = gameObject.GetComponent<MeshFilter>();
                if (mf != null && mf.sharedMesh != null) return mf.sharedMesh.bounds;
                return new Bounds(Vector3.zero, Vector3.one);
            }
        }

        // World axis-aligned bounds: the local bounds' corners through the transform.
        public Bounds bounds => WorldBounds(transform, LocalBounds);

        internal static Bounds WorldBounds(Transform t, Bounds local)
        {
            Vector3 c = local.center, e = local.extents;
            Bounds b = new Bounds(t.TransformPoint(c), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                b.Encapsulate(t.TransformPoint(c + corner));
            }
            return b;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        internal override Bounds LocalBounds => sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
    }

    /// <summary>
    /// Bounds here come from the inherited LocalBounds (a MeshFilter's mesh, else a unit box) and
    /// never from the positions, unlike Unity, whose LineRenderer bounds enclose the drawn line.
    /// </summary>
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index " + index + " out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index) => index >= 0 && index < m_Positions.Length ? m_Positions[index] : Vector3.zero;
    }

    public class TrailRenderer : Renderer
    {
        [NonSerialized] readonly List<Vector3> m_Points = new List<Vector3>();

        public float minVertexDistance { get; set; } = 0.1f;
        public int positionCount => m_Points.Count;

        public void Clear() => m_Points.Clear();

        internal override void BuiltinAwake() { PlayerLoop.onTweenUpdate += Track; }
        internal override void BuiltinDestroy() { PlayerLoop.onTweenUpdate -= Track; }

        // Records the path the object moves along.
        void Track(float dt)
        {
            if (m_Destroyed || !enabled || !gameObject.activeInHierarchy) return;
            Vector3 p = transform.position;
            // Points are only ever added here, and only Clear removes them, unlike Unity's
            // TrailRenderer, which drops points older than its time setting.
            if (m_Points.Count == 0 || (m_Points[m_Points.Count - 1] - p).magnitude >= minVertexDistance) m_Points.Add(p);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override Bounds LocalBounds => sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    // Static batching here only groups: marks the renderers as batched and records them by shared material.
    public static class StaticBatchingUtility
    {
        // The groups of the last Combine, by shared material.
        public static readonly List<KeyValuePair<Material, List<GameObject>>> lastBatches = new List<KeyValuePair<Material, List<GameObject>>>();

        public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
        {
            lastBatches.Clear();
            if (gos == null) return;
            foreach (GameObject go in gos)
            {
                MeshRenderer mr = go != null ? go.GetComponent<MeshRenderer>() : null;
                if (mr == null || go.GetComponent<MeshFilter>() == null) continue;
                mr.isPartOfStaticBatch = true;
                Material key = mr.sharedMaterial;
                List<GameObject> list = lastBatches.Find(kv => ReferenceEquals(kv.Key, key)).Value;
                if (list == null) { list = new List<GameObject>(); lastBatches.Add(new KeyValuePair<Material, List<GameObject>>(key, list)); }
                list.Add(go);
            }
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}
