/// <summary>
/// Bundle file names: "Map/Map01" is the bundle "map_map01.ab".
/// </summary>
public static class AssetBundleHelper
{
    public static string StringToAB(string value)
    {
        return BundleNameToLower(value.Replace('/', '_') + ".ab");
    }

    public static string BundleNameToLower(string value)
    {
        return value.ToLower();
    }
}
