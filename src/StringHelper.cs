using System;
using System.Text;

/// <summary>
/// Splits asset paths such as "Bowling/AimLine" into the bundle part ("Bowling") and the asset
/// keys (["AimLine"]); map paths keep every segment but the last as the bundle part.
/// </summary>
public static class StringHelper
{
    public static string GetSplitAB(string path)
    {
        return path.Split('/')[0];
    }

    public static string[] StringToSplit(string path)
    {
        string[] parts = path.Split('/');
        string[] keys = new string[parts.Length - 1];
        Array.Copy(parts, 1, keys, 0, keys.Length);
        return keys;
    }

    public static string GetMapSplitAB(string path)
    {
        int index = path.LastIndexOf('/');
        return index < 0 ? path : path.Substring(0, index);
    }

    public static string[] GetMapSplitName(string path)
    {
        return new[] { path.Substring(path.LastIndexOf('/') + 1) };
    }

    public static byte[] ToUtf8(this string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    public static byte[] ToByteArray(this string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }
}
