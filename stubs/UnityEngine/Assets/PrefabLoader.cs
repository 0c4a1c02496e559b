// Reads the stand-in prefab JSON into an inactive template GameObject tree (Instantiate copies it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal sealed class Context
        {
            public GameObject root;
            public Func<string, Object> resolve;
        }

        internal static GameObject Build(string name, string json, Func<string, Object> resolve)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
            catch (JsonException e)
            {
                Debug.LogError("Prefab " + name + " could not be read: " + e.Message);
                return null;
            }
            using (doc)
            {
                List<KeyValuePair<JsonElement, GameObject>> nodes = new List<KeyValuePair<JsonElement, GameObject>>();
                GameObject root = CreateNode(doc.RootElement, null, nodes);
                // Bundle entry names are lower-cased, so the prefab keeps the name it gives itself.
                if (!doc.RootElement.TryGetProperty("name", out JsonElement _)) root.name = name;
                Context ctx = new Context { root = root, resolve = resolve };
                List<Component> created = new List<Component>();
                foreach (var kv in nodes) AddComponents(kv.Key, kv.Value, ctx, created);
                foreach (Component c in created)
                    if (c is ISerializationCallbackReceiver r)
                    {
                        try { r.OnAfterDeserialize(); } catch (Exception e) { Debug.LogException(e); }
                    }
                return root;
            }
        }

        static GameObject CreateNode(JsonElement e, Transform parent, List<KeyValuePair<JsonElement, GameObject>> nodes)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject";
            GameObject go = new GameObject(name, true);
            if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out JsonElement layer))
                go.layer = layer.ValueKind == JsonValueKind.String ? Math.Max(0, LayerMask.NameToLayer(layer.GetString())) : layer.GetInt32();
            if (e.TryGetProperty("active", out JsonElement active)) go.m_ActiveSelf = active.ValueKind != JsonValueKind.False;
            Transform t = go.transform;
            if (e.TryGetProperty("position", out JsonElement p)) t.m_LocalPosition = (Vector3)Convert(p, typeof(Vector3), null);
            if (e.TryGetProperty("rotation", out JsonElement r)) t.m_LocalRotation = (Quaternion)Convert(r, typeof(Quaternion), null);
            if (e.TryGetProperty("scale", out JsonElement s)) t.m_LocalScale = (Vector3)Convert(s, typeof(Vector3), null);
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            nodes.Add(new KeyValuePair<JsonElement, GameObject>(e, go));
            if (e.TryGetProperty("children", out JsonElement children) && children.ValueKind == JsonValueKind.Array)
                foreach (JsonElement c in children.EnumerateArray()) CreateNode(c, t, nodes);
            return go;
        }

        static void AddComponents(JsonElement e, GameObject go, Context ctx, List<Component> created)
        {
            if (!e.TryGetProperty("components", out JsonElement comps) || comps.ValueKind != JsonValueKind.Array) return;
            List<KeyValuePair<JsonElement, Component>> withFields = new List<KeyValuePair<JsonElement, Component>>();
            foreach (JsonElement ce in comps.EnumerateArray())
            {
                string typeName = ce.TryGetProperty("type", out JsonElement tn) ? tn.GetString() : null;
                Type type = FindComponentType(typeName);
                if (type == null)
                {
                    Debug.LogWarning("The referenced script (" + typeName + ") on this Behaviour is missing! (" + go.name + ")");
                    continue;
                }
                Component c = type == typeof(Transform) ? go.transform : (Component)Activator.CreateInstance(type, true);
                if (!(c is Transform)) go.AttachComponent(c);
                created.Add(c);
                if (ce.TryGetProperty("fields", out JsonElement fields) && fields.ValueKind == JsonValueKind.Object)
                    withFields.Add(new KeyValuePair<JsonElement, Component>(fields, c));
            }
            foreach (var kv in withFields) SetMembers(kv.Value, kv.Value.GetType(), kv.Key, ctx);
        }

        internal static Type FindComponentType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Types)
                if (s_Types.TryGetValue(name, out Type cached)) return cached;
            Type found = Search(name);
            if (found == null)
            {
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null)
                    foreach (AssemblyName an in entry.GetReferencedAssemblies())
                    {
                        try { Assembly.Load(an); } catch (Exception) { }
                    }
                found = Search(name);
            }
            if (found != null) lock (s_Types) s_Types[name] = found;
            return found;
        }

        static Type Search(string name)
        {
            Type byName = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
                    if (t.FullName == name) return t;
                    if (t.Name == name && (byName == null || t.Namespace == null)) byName = t;
                }
            }
            return byName;
        }

        static bool IsEngineType(Type t) => t.Assembly == typeof(PrefabLoader).Assembly;

        internal static void SetMembers(object target, Type type, JsonElement fields, Context ctx)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = FindField(type, p.Name);
                if (f != null)
                {
                    f.SetValue(target, Convert(p.Value, f.FieldType, ctx));
                    continue;
                }
                PropertyInfo prop = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                {
                    prop.SetValue(target, Convert(p.Value, prop.PropertyType, ctx));
                    continue;
                }
                Debug.LogWarning("Serialized field '" + p.Name + "' not found on " + type.Name);
            }
        }

        static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Flags);
                if (f == null || f.IsStatic || f.IsLiteral) continue;
                if (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || IsEngineType(t)) return f;
            }
            return null;
        }

        static float F(JsonElement e) => e.ValueKind == JsonValueKind.Number ? e.GetSingle() : float.Parse(e.GetString(), System.Globalization.CultureInfo.InvariantCulture);

        static float[] Floats(JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Object)
            {
                List<float> l = new List<float>();
                foreach (string k in new[] { "x", "y", "z", "w" }) if (e.TryGetProperty(k, out JsonElement v)) l.Add(F(v));
                if (l.Count == 0) foreach (string k in new[] { "r", "g", "b", "a" }) if (e.TryGetProperty(k, out JsonElement v)) l.Add(F(v));
                return l.ToArray();
            }
            if (e.ValueKind != JsonValueKind.Array) return new[] { F(e) };
            float[] r = new float[e.GetArrayLength()];
            int i = 0;
            foreach (JsonElement x in e.EnumerateArray()) r[i++] = F(x);
            return r;
        }

        static float At(float[] a, int i, float def) => i < a.Length ? a[i] : def;

        internal static object Convert(JsonElement v, Type t, Context ctx)
        {
            if (v.ValueKind == JsonValueKind.Null || v.ValueKind == JsonValueKind.Undefined)
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0;
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.String) return Enum.Parse(t, v.GetString(), true);
                return Enum.ToObject(t, v.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
                return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), System.Globalization.CultureInfo.InvariantCulture) : v.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(Vector3)) { float[] a = Floats(v); return new Vector3(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f)); }
            if (t == typeof(Vector2)) { float[] a = Floats(v); return new Vector2(At(a, 0, 0f), At(a, 1, 0f)); }
            if (t == typeof(Quaternion))
            {
                float[] a = Floats(v);
                return a.Length == 4 ? new Quaternion(a[0], a[1], a[2], a[3]) : Quaternion.Euler(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f));
            }
            if (t == typeof(Color)) { float[] a = Floats(v); return new Color(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f), At(a, 3, 1f)); }
            if (t == typeof(Rect)) { float[] a = Floats(v); return new Rect(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f), At(a, 3, 0f)); }
            if (t == typeof(LayerMask))
            {
                if (v.ValueKind == JsonValueKind.Number) return (LayerMask)v.GetInt32();
                if (v.ValueKind == JsonValueKind.String) return (LayerMask)LayerMask.GetMask(v.GetString());
                List<string> names = new List<string>();
                foreach (JsonElement x in v.EnumerateArray()) names.Add(x.GetString());
                return (LayerMask)LayerMask.GetMask(names.ToArray());
            }
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                List<object> items = new List<object>();
                if (v.ValueKind == JsonValueKind.Array) foreach (JsonElement x in v.EnumerateArray()) items.Add(Convert(x, et, ctx));
                Array arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(t);
                if (v.ValueKind == JsonValueKind.Array) foreach (JsonElement x in v.EnumerateArray()) list.Add(Convert(x, et, ctx));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(t)) return Reference(v, t, ctx);
            if (v.ValueKind == JsonValueKind.Object)
            {
                object o;
                try { o = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                SetMembers(o, t, v, ctx);
                return o;
            }
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        static Object Reference(JsonElement v, Type t, Context ctx)
        {
            if (v.ValueKind != JsonValueKind.Object) return null;
            Object o = null;
            if (v.TryGetProperty("asset", out JsonElement asset))
            {
                o = ctx?.resolve?.Invoke(asset.GetString());
                if (o == null) Debug.LogWarning("Prefab reference to missing asset " + asset.GetString());
            }
            else if (v.TryGetProperty("path", out JsonElement path) && ctx != null)
            {
                string p = path.GetString() ?? "";
                Transform tr = p.Length == 0 || p == "." ? ctx.root.transform : ctx.root.transform.Find(p);
                if (tr == null) { Debug.LogWarning("Prefab reference to missing child " + p); return null; }
                o = tr.gameObject;
                if (v.TryGetProperty("component", out JsonElement comp))
                {
                    Type ct = FindComponentType(comp.GetString());
                    o = ct == null ? null : tr.gameObject.GetComponent(ct);
                }
            }
            return Adapt(o, t);
        }

        static Object Adapt(Object o, Type t)
        {
            if (o == null || t.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(t)) return go.GetComponent(t);
            if (o is Component c && t == typeof(GameObject)) return c.gameObject;
            if (o is Texture2D tex && t == typeof(Sprite)) return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            Debug.LogWarning("Prefab reference " + o.name + " is not a " + t.Name);
            return null;
        }
    }
}
