using System.Collections.Generic;

/// <summary>
/// Orders a bundle's dependencies from the manifest so that every bundle comes after the bundles
/// it depends on; the bundle itself is last.
/// </summary>
public static class DependenciesHelper
{
    public static string[] GetDependencies(string assetBundleName)
    {
        string[] dependencies;
        if (!Define.IsAsync)
        {
            dependencies = AssetDatabaseHelper.GetAssetBundleDependencies(assetBundleName, true);
        }
        else
        {
            dependencies = ABResources.AssetBundleManifestObject?.GetAllDependencies(assetBundleName);
        }
        return dependencies ?? new string[0];
    }

    public static string[] GetSortedDependencies(string assetBundleName)
    {
        List<string> sorted = new List<string>();
        Collect(assetBundleName, sorted);
        return sorted.ToArray();
    }

    private static void Collect(string assetBundleName, List<string> sorted)
    {
        if (sorted.Contains(assetBundleName))
        {
            return;
        }
        foreach (string dependency in GetDependencies(assetBundleName))
        {
            Collect(dependency, sorted);
        }
        sorted.Add(assetBundleName);
    }
}
