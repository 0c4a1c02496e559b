// Instantiate's deep copy: copies a GameObject tree with its components' serialized fields, remapping references into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Self = typeof(Cloner).Assembly;
        static readonly object Skip = new object();

        public static Object Clone(Object original, Transform parent, bool setPose, Vector3 pos, Quaternion rot, bool worldStays)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return CloneAsset(original);

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            PlayerLoop.BeginDefer();
            try
            {
                GameObject copy = CopyTree(srcGo, map);
                List<KeyValuePair<object, object>> pairs = new List<KeyValuePair<object, object>>(map);
                foreach (var kv in pairs)
                {
                    if (kv.Key is Component sc && !(sc is Transform))
                    {
                        if (sc is ISerializationCallbackReceiver before) SafeCall(before.OnBeforeSerialize);
                        CopyFields(sc, kv.Value, sc.GetType(), map);
                    }
                }
                copy.name = srcGo.name + "(Clone)";
                Transform src = srcGo.transform, t = copy.transform;
                if (setPose)
                {
                    if (parent != null) t.SetParent(parent, false);
                    t.position = pos;
                    t.rotation = rot;
                }
                else if (parent != null && !worldStays)
                {
                    t.SetParent(parent, false);
                }
                else
                {
                    t.m_LocalPosition = src.position;
                    t.m_LocalRotation = src.rotation;
                    if (parent != null) t.SetParent(parent, true);
                }
                foreach (var kv in pairs)
                    if (kv.Value is ISerializationCallbackReceiver after) SafeCall(after.OnAfterDeserialize);
                PlayerLoop.Refresh(copy, true);
                return original is Component ? (Object)map[original] : copy;
            }
            finally
            {
                PlayerLoop.EndDefer();
            }
        }

        static void SafeCall(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_Name = c.m_Name;
                dst.AttachComponent(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cc = CopyTree(child.m_GameObject, map);
                cc.transform.m_Parent = dt;
                dt.m_Children.Add(cc.transform);
            }
            return dst;
        }

        static Object CloneAsset(Object original)
        {
            Type type = original.GetType();
            Object copy = (Object)RuntimeHelpers.GetUninitializedObject(type);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            map[original] = copy;
            // Unlike Unity, which copies only serialized fields, this copies every instance field
            // of the asset, including private and non-serialized ones. A System-namespace value on
            // a game type is shared with the original rather than dropped.
            for (Type t = type; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    object v = CopyValue(f.GetValue(original), map, t.Assembly == s_Self);
                    f.SetValue(copy, ReferenceEquals(v, Skip) ? f.GetValue(original) : v);
                }
            Object fresh = (Object)Activator.CreateInstance(typeof(Object));
            typeof(Object).GetField("m_InstanceID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, fresh.GetInstanceID());
            copy.m_Destroyed = false;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static bool IsInfrastructure(Type t)
            => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);

        // Copies fields: all of them for stand-in engine types, the serialized ones (public or [SerializeField]) for game types.
        internal static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && !IsInfrastructure(t) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == s_Self;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!ShouldCopy(f, engine)) continue;
                    object v = CopyValue(f.GetValue(src), map, engine);
                    if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
                }
            }
            if (src is Behaviour sb && dst is Behaviour db) db.m_Enabled = sb.m_Enabled;
        }

        static bool ShouldCopy(FieldInfo f, bool engine)
        {
            if (f.IsNotSerialized || f.IsLiteral || f.IsInitOnly && !engine) return false;
            if (engine) return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static object Element(object v) => ReferenceEquals(v, Skip) ? null : v;

        static object CopyValue(object v, Dictionary<object, object> map, bool engine)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            // Delegates in copied fields are carried over by reference. Unity does not serialize
            // delegates, so its clone keeps the field's initializer value.
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate || t.IsPointer) return v;
            if (t.IsValueType) return v;
            // A plain object reached more than once maps to a single copy, so shared references
            // stay shared. Unity's serializer copies each such field by value, which splits them.
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(Element(CopyValue(arr.GetValue(i), map, engine)), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object e in (IList)v) nl.Add(Element(CopyValue(e, map, engine)));
                return nl;
            }
            if (t.Assembly == typeof(object).Assembly || t.Namespace != null && t.Namespace.StartsWith("System"))
            {
                if (!engine) return Skip;
                try { return Activator.CreateInstance(t, v); }
                catch (Exception) { return v; }
            }
            if (!t.IsSerializable && !engine) return Skip;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
            map[v] = copy;
            CopyFields(v, copy, t, map);
            return copy;
        }
    }
}
