// Stand-in for UnityEditor's AssetDatabase (the Unity editor is the host): project files read by the stand-in formats.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        // The project folder, the one that holds Assets/; asset paths are relative to it.
        static string Project => Path.GetDirectoryName(Path.GetFullPath(Application.dataPath).TrimEnd('/', '\\'));

        // null when no file is at the path or the asset is not a T.
        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            string file = Path.Combine(Project, assetPath);
            if (!File.Exists(file)) return null;
            string folder = Path.GetDirectoryName(assetPath).Replace('\\', '/');
            return AssetLoader.Load(Path.GetFileName(file), File.ReadAllBytes(file), rel => LoadAssetAtPath<Object>(AssetLoader.Combine(folder, rel))) as T;
        }

        // The files of the bundle's source folder, Assets/StreamingAssets/<bundle>.
        public static string[] GetAssetPathsFromAssetBundle(string assetBundleName)
        {
            string folder = Path.Combine(Application.dataPath, "StreamingAssets", assetBundleName);
            if (!Directory.Exists(folder)) return new string[0];
            List<string> paths = new List<string>();
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                paths.Add(Path.GetRelativePath(Project, file).Replace('\\', '/'));
            paths.Sort(StringComparer.Ordinal);
            return paths.ToArray();
        }

        // From the manifest source, Assets/StreamingAssets/StreamingAssets/*.manifest.
        public static string[] GetAssetBundleDependencies(string assetBundleName, bool recursive)
        {
            foreach (string file in Directory.GetFiles(Path.Combine(Application.dataPath, "StreamingAssets", "StreamingAssets"), "*.manifest"))
            {
                AssetBundleManifest manifest = (AssetBundleManifest)AssetLoader.Load(Path.GetFileName(file), File.ReadAllBytes(file), null);
                return recursive ? manifest.GetAllDependencies(assetBundleName) : manifest.GetDirectDependencies(assetBundleName);
            }
            return new string[0];
        }
    }
}
