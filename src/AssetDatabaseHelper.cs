using UnityEngine;
using System;

/// <summary>
/// Every method returns null, so callers must handle null results.
/// </summary>
public static class AssetDatabaseHelper
{
    public static string[] GetAssetBundleDependencies(string assetBundleName, bool recursive)
    {
        return null;
    }

    public static string[] GetAssetPathsFromAssetBundle(string assetBundleName)
    {
        return null;
    }

    public static UnityEngine.Object LoadAssetAtPath(string assetName)
    {
        return null;
    }
}
