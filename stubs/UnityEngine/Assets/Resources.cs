// Stand-in for UnityEngine's Resources: assets read from {Application.dataPath}/Resources by the stand-in formats.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        static string Root => Path.Combine(Application.dataPath, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            foreach (string file in Candidates(path))
            {
                Object o = Adapt(LoadFile(file), type);
                if (o != null) return o;
            }
            return null;
        }

        static Object Adapt(Object o, Type type)
        {
            if (o == null) return null;
            if (type.IsInstanceOfType(o)) return o;
            // Each call here turns a texture requested as a Sprite into a new Sprite covering the
            // whole texture, with a centred pivot. In Unity a Sprite comes from the texture's
            // import settings and loads as one cached asset.
            if (type == typeof(Sprite) && o is Texture2D tex) return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            return null;
        }

        // Files whose name without the last extension is the path's last part, in its folder (case-insensitive).
        static IEnumerable<string> Candidates(string path)
        {
            string rel = path.Replace('\\', '/').Trim('/');
            string dirRel = Path.GetDirectoryName(rel)?.Replace('\\', '/') ?? "";
            string leaf = Path.GetFileName(rel);
            string dir = FindDir(Root, dirRel);
            if (dir == null) yield break;
            List<string> exact = new List<string>(), loose = new List<string>();
            foreach (string f in Directory.GetFiles(dir))
            {
                string fn = Path.GetFileName(f);
                string ext = Path.GetExtension(fn).ToLowerInvariant();
                if (!AssetLoader.Loadable(ext)) continue;
                string an = AssetLoader.AssetName(fn);
                if (an == leaf) exact.Add(f);
                else if (string.Equals(an, leaf, StringComparison.OrdinalIgnoreCase) || string.Equals(fn, leaf, StringComparison.OrdinalIgnoreCase)) loose.Add(f);
            }
            exact.Sort(StringComparer.Ordinal);
            loose.Sort(StringComparer.Ordinal);
            foreach (string f in exact) yield return f;
            foreach (string f in loose) yield return f;
        }

        static string FindDir(string root, string rel)
        {
            if (!Directory.Exists(root)) return null;
            string cur = root;
            if (rel.Length == 0) return cur;
            foreach (string part in rel.Split('/'))
            {
                if (part.Length == 0) continue;
                string next = Path.Combine(cur, part);
                if (!Directory.Exists(next))
                {
                    next = null;
                    foreach (string d in Directory.GetDirectories(cur))
                        if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { next = d; break; }
                    if (next == null) return null;
                }
                cur = next;
            }
            return cur;
        }

        // One object per file, kept until unloaded or destroyed.
        static Object LoadFile(string file)
        {
            string key = Path.GetFullPath(file);
            lock (s_Cache)
                if (s_Cache.TryGetValue(key, out Object cached) && Object.IsAlive(cached)) return cached;
            if (!File.Exists(key)) return null;
            string root = Path.GetFullPath(Root);
            string folder = Path.GetDirectoryName(key);
            Object o = AssetLoader.Load(Path.GetFileName(key), File.ReadAllBytes(key), rel =>
            {
                string relFolder = Path.GetRelativePath(root, folder).Replace('\\', '/');
                if (relFolder == ".") relFolder = "";
                string target = Path.Combine(root, AssetLoader.Combine(relFolder, rel));
                return LoadFile(target);
            });
            if (o != null) lock (s_Cache) s_Cache[key] = o;
            return o;
        }

        // Drops the cached assets; the next Load reads the files again.
        public static AsyncOperation UnloadUnusedAssets()
        {
            // Every cached asset is dropped, used or not, and the operation returned is already
            // done. Unity frees only unreferenced assets, finishes over later frames, and keeps
            // returning the same object for an asset still in use.
            lock (s_Cache) s_Cache.Clear();
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }
    }
}
