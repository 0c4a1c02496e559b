// Stand-in for UnityEngine's AssetBundle: a bundle is one zip file whose entries are assets in the stand-in formats.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle => m_Bundle;
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object[] m_All = new Object[0];
        public Object asset => m_All.Length > 0 ? m_All[0] : null;
        public Object[] allAssets => m_All;
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        static string s_DecryptKey;

        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>();
        // Asset names are lower-cased as Unity gives them; an object keeps its file's own case.
        readonly Dictionary<string, string> m_Files = new Dictionary<string, string>();
        readonly List<string> m_Order = new List<string>();
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        string m_Path;

        AssetBundle() { }

        // The key is kept; bundles here are not encrypted.
        public static void SetAssetBundleDecryptKey(string password) => s_DecryptKey = password;

        public bool isStreamedSceneAssetBundle
        {
            get
            {
                foreach (string n in m_Order) if (n.EndsWith(".unity")) return true;
                return false;
            }
        }

        // null (and an error logged) when the file is missing or is not a zip, or the same file is already loaded.
        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path);
            lock (s_Loaded)
                foreach (AssetBundle b in s_Loaded)
                    if (b.m_Path == full)
                    {
                        Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                        return null;
                    }
            AssetBundle bundle = new AssetBundle { name = Path.GetFileName(full), m_Path = full };
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(full))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        string n = e.FullName.Replace('\\', '/');
                        if (n.EndsWith("/")) continue;
                        string file = n.Substring(n.LastIndexOf('/') + 1);
                        n = n.ToLowerInvariant();
                        bundle.m_Files[n] = file;
                        using (Stream s = e.Open())
                        using (MemoryStream buf = new MemoryStream())
                        {
                            s.CopyTo(buf);
                            bundle.m_Entries[n] = buf.ToArray();
                        }
                        bundle.m_Order.Add(n);
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + bundle.name + "'.");
                return null;
            }
            lock (s_Loaded) s_Loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            // Loads the whole bundle at once on the calling thread, and the request is already
            // done when it is returned, unlike Unity, where the load runs in the background.
            AssetBundleCreateRequest r = new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path) };
            r.SetDone();
            return r;
        }

        public string[] GetAllAssetNames()
        {
            List<string> r = new List<string>();
            foreach (string n in m_Order) if (!n.EndsWith(".unity")) r.Add(n);
            return r.ToArray();
        }

        // An entry by its full name, its file name, or its asset name (file name without the last extension), case-insensitive.
        string FindEntry(string name, Type type)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string n = name.Replace('\\', '/').ToLowerInvariant();
            if (m_Entries.ContainsKey(n)) return n;
            string fallback = null;
            foreach (string e in m_Order)
            {
                string file = e.Substring(e.LastIndexOf('/') + 1);
                if (file == n || AssetLoader.AssetName(file) == n || e.EndsWith("/" + n) || n == "assetbundlemanifest" && file.EndsWith(".manifest"))
                {
                    if (type == null || type == typeof(Object)) return e;
                    Object o = LoadEntry(e);
                    if (o != null && (type.IsInstanceOfType(o) || o is GameObject && typeof(Component).IsAssignableFrom(type))) return e;
                    fallback ??= e;
                }
            }
            return fallback;
        }

        Object LoadEntry(string entry)
        {
            if (m_Loaded.TryGetValue(entry, out Object cached) && IsAlive(cached)) return cached;
            if (!m_Entries.TryGetValue(entry, out byte[] data)) return null;
            string folder = entry.Contains("/") ? entry.Substring(0, entry.LastIndexOf('/')) : "";
            Object o = AssetLoader.Load(m_Files[entry], data, rel =>
            {
                string target = AssetLoader.Combine(folder, rel).ToLowerInvariant();
                return m_Entries.ContainsKey(target) ? LoadEntry(target) : null;
            });
            if (o != null) m_Loaded[entry] = o;
            return o;
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;

        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            string e = FindEntry(name, type);
            if (e == null) return null;
            Object o = LoadEntry(e);
            if (o == null) return null;
            if (type == null || type.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            List<Object> all = new List<Object>();
            if (!m_Destroyed)
                foreach (string e in GetAllAssetNames())
                {
                    Object o = LoadEntry(e);
                    if (o != null) all.Add(o);
                }
            // Every asset is already loaded here and the request is done at once, unlike Unity,
            // which loads asynchronously. Scene entries are left out, because GetAllAssetNames
            // skips ".unity" names.
            AssetBundleRequest r = new AssetBundleRequest { m_All = all.ToArray() };
            r.SetDone();
            return r;
        }

        // Unload(true) also destroys the assets loaded from this bundle.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in m_Loaded.Values) if (IsAlive(o)) PlayerLoop.DestroyNow(o);
            m_Loaded.Clear();
            m_Destroyed = true;
            lock (s_Loaded) s_Loaded.Remove(this);
        }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> m_Direct = new Dictionary<string, string[]>();

        /// <summary>
        /// This is internal in this stub, so code outside the assembly cannot call it, unlike
        /// Unity, where GetDirectDependencies is public.
        /// </summary>
        internal string[] GetDirectDependencies(string assetBundleName)
            => m_Direct.TryGetValue(assetBundleName, out string[] d) ? (string[])d.Clone() : new string[0];

        // Transitive dependencies, nearest first, without the bundle itself.
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> result = new List<string>();
            HashSet<string> seen = new HashSet<string> { assetBundleName };
            Queue<string> queue = new Queue<string>();
            queue.Enqueue(assetBundleName);
            while (queue.Count > 0)
            {
                foreach (string d in GetDirectDependencies(queue.Dequeue()))
                    if (seen.Add(d)) { result.Add(d); queue.Enqueue(d); }
            }
            return result.ToArray();
        }
    }
}
