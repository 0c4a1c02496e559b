/*
 * Thin static wrappers over UnityEditor.AssetDatabase that return a bundle's dependency names
 * (optionally recursive) and the asset paths packed into a bundle, and that load the asset at a
 * path as a plain UnityEngine.Object.
 */
using UnityEngine;
using System;

/// <summary>
/// Reads through the editor's asset database.
/// </summary>
public static class AssetDatabaseHelper
{
    public static string[] GetAssetBundleDependencies(string assetBundleName, bool recursive)
    {
        return UnityEditor.AssetDatabase.GetAssetBundleDependencies(assetBundleName, recursive);
    }

    public static string[] GetAssetPathsFromAssetBundle(string assetBundleName)
    {
        return UnityEditor.AssetDatabase.GetAssetPathsFromAssetBundle(assetBundleName);
    }

    public static UnityEngine.Object LoadAssetAtPath(string assetName)
    {
        return UnityEditor.AssetDatabase.LoadAssetAtPath<UnityEngine.Object>(assetName);
    }
}
