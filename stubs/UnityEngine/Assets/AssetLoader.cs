// Turns asset files (loose under Resources or entries of a bundle) into objects by their extension, as the stand-in formats define.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    internal static class AssetLoader
    {
        static readonly string[] s_Ext = { ".txt", ".json", ".bytes", ".xml", ".lua", ".csv", ".prefab", ".clip", ".png", ".jpg", ".mat", ".spriteatlas", ".manifest", ".controller" };

        internal static bool Loadable(string ext) => Array.IndexOf(s_Ext, ext) >= 0;

        // Asset name: the file name without its last extension ("main.lua.txt" -> "main.lua").
        internal static string AssetName(string fileName) => Path.GetFileNameWithoutExtension(fileName);

        // resolve: loads another asset by a path relative to this one's folder (or null when missing).
        internal static Object Load(string fileName, byte[] data, Func<string, Object> resolve)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            string name = AssetName(fileName);
            switch (ext)
            {
                case ".txt": case ".json": case ".bytes": case ".xml": case ".lua": case ".csv":
                    return new TextAsset(name, data);
                case ".prefab":
                    return PrefabLoader.Build(name, TextAsset.DecodeText(data), resolve);
                case ".png": case ".jpg":
                    return new Texture2D(0, 0) { name = name, m_RawData = data };
            }
            // The other kinds are JSON descriptions.
            using (JsonDocument doc = Parse(fileName, data))
            {
                JsonElement root = doc.RootElement;
                switch (ext)
                {
                    case ".clip": // {"length": seconds}
                        return new AudioClip { name = name, m_Length = root.TryGetProperty("length", out JsonElement l) ? l.GetSingle() : 0f };
                    case ".mat": // {"shader": "name", "color": [r,g,b,a]}
                        {
                            Material mat = new Material(Shader.Find(root.TryGetProperty("shader", out JsonElement s) ? s.GetString() : "Standard")) { name = name };
                            if (root.TryGetProperty("color", out JsonElement c)) mat.color = (Color)PrefabLoader.Convert(c, typeof(Color), null);
                            return mat;
                        }
                    case ".spriteatlas": // {"sprites": ["a","b"]}
                        {
                            U2D.SpriteAtlas atlas = new U2D.SpriteAtlas { name = name };
                            if (root.TryGetProperty("sprites", out JsonElement arr))
                                foreach (JsonElement e in arr.EnumerateArray()) atlas.m_Names.Add(e.GetString());
                            return atlas;
                        }
                    case ".manifest": // {"bundles":{"a.ab":["b.ab"]}}
                        {
                            AssetBundleManifest m = new AssetBundleManifest { name = "AssetBundleManifest" };
                            if (root.TryGetProperty("bundles", out JsonElement b))
                                foreach (JsonProperty p in b.EnumerateObject())
                                {
                                    List<string> deps = new List<string>();
                                    foreach (JsonElement d in p.Value.EnumerateArray()) deps.Add(d.GetString());
                                    m.m_Direct[p.Name] = deps.ToArray();
                                }
                            return m;
                        }
                    default: // .controller
                        {
                            RuntimeAnimatorController ctrl = new RuntimeAnimatorController { name = name };
                            ctrl.Fill(root);
                            return ctrl;
                        }
                }
            }
        }

        static JsonDocument Parse(string fileName, byte[] data)
        {
            string text = TextAsset.DecodeText(data).Trim();
            try { return JsonDocument.Parse(text.Length == 0 ? "{}" : text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
            catch (JsonException e)
            {
                Debug.LogError("Asset " + fileName + " could not be read: " + e.Message);
                return JsonDocument.Parse("{}");
            }
        }

        // Joins a reference relative to a folder, resolving "." and ".." parts; '/' separated.
        internal static string Combine(string folder, string relative)
        {
            string joined = string.IsNullOrEmpty(folder) || relative.StartsWith("/") ? relative.TrimStart('/') : folder + "/" + relative;
            List<string> parts = new List<string>();
            foreach (string p in joined.Replace('\\', '/').Split('/'))
            {
                if (p.Length == 0 || p == ".") continue;
                if (p == "..") { if (parts.Count > 0) parts.RemoveAt(parts.Count - 1); continue; }
                parts.Add(p);
            }
            return string.Join("/", parts);
        }
    }
}
