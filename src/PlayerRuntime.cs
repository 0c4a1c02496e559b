/*
 * Gathers static helpers for a Unity client: a bundle index kept as JSON under Assets/Bundles,
 * asset lookup through ReferenceCollector components and asset bundles, and small file, path,
 * time, id, hashing and JSON utilities. Each BundlesInfoHelper call reads the whole index from
 * disk, edits the parsed dictionaries in memory and, for changes, writes everything back through
 * JsonHelper. ReferenceCollector rebuilds its key-to-object dictionary from its serialized list
 * after Unity deserializes it, and GameObjectHelper reads through that dictionary, falling back to
 * the JSON index in editor mode. IdGenerater packs TimeHelper's seconds into its ids, and ABInfo
 * pairs a loaded AssetBundle with a reference count that starts at one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using LitJson;
using UnityEngine;
using UnityEngine.U2D;
using Debuger = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;

public static class BundlesInfoHelper
{
    public const string  outputPath = "Assets/Bundles";
    public const string  fileName   = "BundlesInfo.json";
    /// <summary>
    /// Shape of the index: outer key is a group, inner key a bundle name, value the entries of that
    /// bundle. Only GetBundlesInfo assigns this field; the other methods work on a freshly parsed
    /// copy.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<RefCtlObj>>> JsonInfo = new Dictionary<string, Dictionary<string, List<RefCtlObj>>>();

    /// <summary>
    /// Every entry whose key matches gets the new path, not just the first one, and the file is
    /// rewritten only when the bundle exists.
    /// </summary>
    public static void ChangeBundlesPathFromBundelsInfo(string bundleName, string key, string path)
    {
        var info   = OpenFile();
        var bundle = GetBundle(info, bundleName);
        if (bundle != null)
        {
            foreach (var item in bundle)
            {
                if (item.key == key)
                {
                    item.path = path;
                }
            }

            SaveBundlesInfo(info);
        }
    }

    public static UnityEngine.Object GetBundlesObject(string bundleName, string key)
    {
        foreach (var item in GetBundle(OpenFile(), bundleName))
        {
            if (item.key == key)
            {
                return AssetDatabaseHelper.LoadAssetAtPath(item.path);
            }
        }

        return null;
    }

    /// <summary>
    /// Searches every group in dictionary enumeration order and returns the first inner list stored
    /// under bundleName, or null when no group has it. The list is the one inside obj, so edits to
    /// it are saved along with obj.
    /// </summary>
    private static List<RefCtlObj> GetBundle(
        Dictionary<string, Dictionary<string, List<RefCtlObj>>> obj, string bundleName)
    {
        foreach (var kv in obj)
        {
            if (kv.Value.TryGetValue(bundleName, out var info))
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Reads and parses the file on every call, so each public method sees what is on disk at that
    /// moment.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<RefCtlObj>>> OpenFile()
    {
        return JsonHelper.FromJson<Dictionary<string, Dictionary<string, List<RefCtlObj>>>>(
            File.ReadAllText(Path.Combine(outputPath, fileName)));
    }

    public static void AddBundle(string bundleName, ReferenceCollectorData data)
    {
    }

    public static void GetRefCtlObjChild(List<RefCtlObj> refObj, GameObject gameObjct)
    {
    }

    public static void ClearBundle(string bundleName)
    {
        var info = OpenFile();
        GetBundle(info, bundleName).Clear();
        SaveBundlesInfo(info);
    }

    /// <summary>
    /// Removes only the first entry with a matching key. The break is required because removing
    /// from a List inside its own foreach would make the next iteration throw
    /// InvalidOperationException.
    /// </summary>
    public static void RemoveBundle(string bundleName, string key)
    {
        Debuger.Log($"开始移除：将【{key}】从【{bundleName}】移除，并将移除后的信息写入到{fileName}文件中");
        var info = OpenFile();
        var obj  = GetBundle(info, bundleName);
        foreach (var item in obj)
        {
            if (item.key == key)
            {
                obj.Remove(item);
                break;
            }
        }

        SaveBundlesInfo(info);
        Debuger.Log($"写入完成：请到{Path.Combine(outputPath, fileName)}路径文件中查看是否正确写入移除。");
    }

    /// <summary>
    /// Returns the written path, or null after logging when any step throws.
    /// </summary>
    public static string SaveBundlesInfo(Dictionary<string, Dictionary<string, List<RefCtlObj>>> obj)
    {
        try
        {
            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }

            if (File.Exists(Path.Combine(outputPath, fileName)))
            {
                File.Delete(Path.Combine(outputPath, fileName));
            }

            string json = JsonHelper.ToJson(obj);
            // Drops the placeholder selfObj array with the needDel key and any null selfObj field
            // from the serialized text before it is formatted.
            json = json.Replace(",\"selfObj\":[{\"key\":\"needDel\",\"alias\":null,\"path\":null,\"selfObj\":null}]", "");
            json = json.Replace(",\"selfObj\":null", "");
            json = JsonHelper.FormatJson(json);
            using (FileStream fs = new FileStream(Path.Combine(outputPath, fileName), FileMode.Create))
            {
                var byts = System.Text.RegularExpressions.Regex.Unescape(json).ToByteArray();
                fs.Write(byts, 0, byts.Length);
            }

            return Path.Combine(outputPath, fileName);
        }
        catch (Exception e)
        {
            Debuger.LogError(e.ToString());
            return null;
        }
    }

    /// <summary>
    /// Refreshes the cached dictionary from disk and returns that same instance.
    /// </summary>
    public static Dictionary<string, Dictionary<string, List<RefCtlObj>>> GetBundlesInfo()
    {
        JsonInfo = OpenFile();
        return JsonInfo;
    }
}
public static class FileHelper
{
    /// <summary>
    /// Appends depth first: the files of dir come before those of its subdirectories, and files is
    /// filled in place rather than returned.
    /// </summary>
    public static void GetAllFiles(List<string> files, string dir)
    {
        foreach (string file in Directory.GetFiles(dir))
        {
            files.Add(file);
        }

        foreach (var directory in Directory.GetDirectories(dir))
        {
            GetAllFiles(files, directory);
        }
    }
    
    /// <summary>
    /// Empties dir but keeps dir itself.
    /// </summary>
    public static void CleanDirectory(string dir)
    {
        foreach (string subdir in Directory.GetDirectories(dir))
        {
            Directory.Delete(subdir, true);
        }

        foreach (string subFile in Directory.GetFiles(dir))
        {
            File.Delete(subFile);
        }
    }
    /// <summary>
    /// 复制文件夹及文件
    /// </summary>
    /// <param name="srcDir">原文件夹路径</param>
    /// <param name="tgtDir">移动的目的路径</param>
    public static void CopyDirectory(string srcDir, string tgtDir)
    {
        DirectoryInfo source = new DirectoryInfo(srcDir);
        DirectoryInfo target = new DirectoryInfo(tgtDir);

        // Rejects a target whose full path begins with the source path, ignoring case, because
        // copying into a subfolder would keep finding the new copy while recursing.
        if (target.FullName.StartsWith(source.FullName, StringComparison.CurrentCultureIgnoreCase))
        {
            throw new Exception("父目录不能拷贝到子目录！");
        }

        if (!source.Exists)
        {
            return;
        }

        if (!target.Exists)
        {
            target.Create();
        }

        FileInfo[] files = source.GetFiles();

        for (int i = 0; i < files.Length; i++)
        {
            // The true argument overwrites files already present in the target.
            File.Copy(files[i].FullName, Path.Combine(target.FullName, files[i].Name), true);
        }

        DirectoryInfo[] dirs = source.GetDirectories();

        for (int j = 0; j < dirs.Length; j++)
        {
            CopyDirectory(dirs[j].FullName, Path.Combine(target.FullName, dirs[j].Name));
        }
    }

    public static void CopyFile(string srcDir, string tgtDir)
    {
        if (!Directory.Exists(tgtDir))
        {
            Directory.CreateDirectory(tgtDir);
        }

        // File.Copy without overwrite throws IOException when a file of that name is already in
        // tgtDir.
        File.Copy(srcDir, Path.Combine(tgtDir, Path.GetFileName(srcDir)));
    }
}

public static class GameObjectHelper
{
    /// <summary>
    /// Any exception, including a missing ReferenceCollector, is rethrown wrapped with the object's
    /// name and the key. A key that is simply absent returns null instead.
    /// </summary>
    public static object Get(GameObject gameObject, string key)
    {
        try
        {
            return gameObject.GetComponent<ReferenceCollector>().GetObject(key);
        }
        catch (Exception e)
        {
            throw new Exception($"获取{gameObject.name}的ReferenceCollector key失败, key: {key}", e);
        }
    }

    public static TextAsset GetTextAsset(GameObject gameObject, string key)
    {
        var obj = Get(gameObject, key);
        // Returns null both when the key is missing and when the stored object is not a TextAsset.
        if (obj is TextAsset asset)
        {
            return asset;
        }

        return null;
    }

    public static GameObject GetGameObject(GameObject gameObject, string key)
    {
        var obj = Get(gameObject, key);
        if (obj is GameObject asset)
        {
            return asset;
        }

        return null;
    }


    /// <summary>
    /// Returns the existing component of that type or adds one; returns null when the GameObject is
    /// null or destroyed, when the type is null, or when it does not derive from Component.
    /// </summary>
    public static Component Ensure(GameObject gameObject, Type component)
    {
        if (gameObject && component != null && component.IsSubclassOf(typeof(Component)))
        {
            Component target = gameObject.GetComponent(component);
            if (!target) target = gameObject.AddComponent(component);
            return target;
        }

        return null;
    }

    public static SpriteAtlas GetTextureInABPaths(string abName, string[] paths)
    {
        string[] strings = abName.Split('/');
        return Get<SpriteAtlas>(abName, strings);
    }

    public static GameObject GetObjectInABPaths(string abName, string[] paths)
    {
        return Get<GameObject>(abName, paths);
    }

    public static AudioClip GetAudioClipInABPaths(string abName, string[] paths)
    {
        return Get<AudioClip>(abName, paths);
    }

    public static Material GetMaterialInABPaths(string abName, string[] paths)
    {
        return Get<Material>(abName, paths);
    }

    /// <summary>
    /// The asset is loaded from the bundle named by abName, cast to a GameObject, and its
    /// ReferenceCollector is asked for each path in turn until one yields a non-null T. Any failure
    /// is logged with the first path and gives null.
    /// </summary>
    public static T Get<T>(string abName, string[] paths) where T : UnityEngine.Object
    {
        try
        {
            var realAbName = abName;
            // With a slash the second segment names the asset: "ui/login" gives "login", and
            // "a/b/c" gives "b"; without a slash the whole name is used.
            if (abName.Split('/').Length != 1)
            {
                realAbName = abName.Split('/')[1];
            }

            GameObject go = APP.ABResources.GetAsset(AssetBundleHelper.StringToAB(abName), realAbName) as GameObject;
            T          cl = null;
            for (int i = 0; i < paths.Length && cl == null; i++)
            {
                cl = go.GetComponent<ReferenceCollector>().Get<T>(paths[i]);
                // In editor mode a key missing from the collector is looked up in the JSON index
                // under the same bundle name and key.
                if (cl == null && Define.IsEditorMode)
                {
                    cl = BundlesInfoHelper.GetBundlesObject(realAbName, paths[i]) as T;
                }
            }

            return cl;
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("abName:" + abName + "  paths:" + paths[0] + " ex :" + e.Message + " ");
            return null;
        }
    }
}
public static class IdGenerater
{
    /// <summary>
    /// Starts at appId shifted into the top 16 bits, so instance ids from different apps fall in
    /// different ranges.
    /// </summary>
    private static long instanceIdGenerator;

    private static long appId;

    /// <summary>
    /// Per-process counter added to the low 16 bits; being a ushort, it wraps from 65535 back to 0.
    /// </summary>
    private static ushort value;

    public static long AppId
    {
        set
        {
            appId      = value;
            instanceIdGenerator = appId << 48;
        }
    }

    /// <summary>
    /// Layout is appId in bits 48 and up, Unix seconds from bit 16, counter in the low 16 bits.
    /// Example: appId 1, time 1000, counter 0 gives 281474976710656 + 65536000 + 1 =
    /// 281475042246657.
    /// </summary>
    public static long GenerateId()
    {
        long time = TimeHelper.ClientNowSeconds();
        return (appId << 48) + (time << 16) + ++value;
    }

    public static long GenerateInstanceId()
    {
        return ++instanceIdGenerator;
    }

    /// <summary>
    /// Recovers the appId by shifting away the 48 bits of time and counter.
    /// </summary>
    public static int GetAppId(long v)
    {
        return (int)(v >> 48);
    }
}
public static class JsonHelper
{
    public static string ToJson(object obj)
    {
        return JsonMapper.ToJson(obj);
    }

    public static JsonData FromJson(string str)
    {
        return JsonMapper.ToObject(str);
    }

    /// <summary>
    /// Objects implementing ISupportInitialize get EndInit right after deserialization, so they can
    /// rebuild state the JSON does not carry.
    /// </summary>
    public static T FromJson<T>(string str)
    {
        T t = JsonMapper.ToObject<T>(str);
        if (t is ISupportInitialize obj)
        {
            obj.EndInit();
        }

        return t;
    }

    public static object FromJson(Type type, string str)
    {
        object t = JsonMapper.ToObject(str, type);
        if (t is ISupportInitialize obj)
        {
            obj.EndInit();
        }

        return t;
    }

    /// <summary>
    /// Copies by serializing and parsing again, so only members that LitJson writes survive.
    /// </summary>
    public static T Clone<T>(T t)
    {
        string json = ToJson(t);
        return FromJson<T>(json);
    }
  
    /// <summary>
    /// 格式化Json，让其看起来有框架而且容易看
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static string FormatJson(string json)
    {
        string   space    = "    ";
        string   returned = "";
        var      level    = 0;
        bool     inString = false;
        for (int index = 0; index < json.Length; index++)
        {
            var item = json[index];
            switch (item)
            {
                case '{':
                case '[':
                    if (!inString)
                    {
                        returned += item + "\n" + repeat(space, ++level);
                    }
                    else
                    {
                        returned += item;
                    }

                    break;
                case '}':
                case ']':
                    if (!inString)
                    {
                        returned += "\n" + repeat(space, --level) + item;
                    }
                    else
                    {
                        returned += item;
                    }

                    break;
                case ',':
                    if (!inString)
                    {
                        returned += ",\n" + repeat(space, level);
                    }
                    else
                    {
                        returned += item;
                    }

                    break;
                case ':':
                    if (!inString)
                    {
                        returned += ": ";
                    }
                    else
                    {
                        returned += item;
                    }

                    break;
                case '\t':
                case '\n':
                case ' ':
                    if (inString)
                    {
                        returned += item;
                    }

                    break;
                case '"':
                    if (index > 0 && json[index - 1] != '\\')
                    {
                        inString = !inString;
                    }

                    returned += item;
                    break;
                default:
                    returned += item;
                    break;
            }
        }

        return returned;
    }

    /// <summary>
    /// Returns count + 1 copies of s, so level 0 indents by one copy and level 1 by two.
    /// </summary>
    private static string repeat(string s, int count)
    {
        string result = "";
        for (int i = 0; i < count + 1; i++)
            result += s;
        return result;
    }
  
  
}
public class LuaHelper
{
    public static string GetLuaString(string filePath)
    {
        // Concatenates without a separator, so filePath is expected to start with a slash. The
        // loop blocks the calling thread until the request finishes.
        var txt = new WWW(UnityEngine.Application.streamingAssetsPath + filePath);
        while (!txt.isDone) { }
        return txt.text;
    }
}

public static class MD5Helper
{
    public static string FileMD5(string filePath)
    {
        byte[] hash;

        using (FileStream file = new FileStream(filePath, FileMode.Open))
        {
            hash = new MD5CryptoServiceProvider().ComputeHash(file);
        }

        return ByteHelper.ToHex(hash, "x2");
    }

    public static string StringMD5(string str)
    {
        // Each byte is written as lowercase hex padded to two characters, giving a 32-character
        // string.
        byte[] hash = new MD5CryptoServiceProvider().ComputeHash(str.ToUtf8());
        string md5  = "";
        foreach (byte b in hash)
        {
            md5 += b.ToString("x").PadLeft(2, '0');
        }

        return md5;
    }

    /// <summary>
    /// Prefers hashing the bundle file under path; falls back to the MD5 recorded in the version
    /// config, and returns an empty string when neither is available.
    /// </summary>
    public static string GetBundleMD5(VersionConfig streamingVersionConfig, string bundleName, string path)
    {
        var filePath = Path.Combine(path, bundleName);

        // 当目录存在Bundle时
        if (File.Exists(filePath))
        {
            return FileMD5(filePath);
        }

        // 当配置文件存在时
        if (streamingVersionConfig != null && streamingVersionConfig.FileInfoDict.ContainsKey(bundleName))
        {
            return streamingVersionConfig.FileInfoDict[bundleName].MD5;
        }

        // 两个都不符合  返回空 与其他地方使用的不一样 Check.cs
        return "";
    }
}
public static class PathHelper
{
    /// <summary>
    /// On mobile this is persistentDataPath/productName/ with a trailing slash, and the folder is
    /// created on first access; elsewhere it is the streaming assets path with no trailing slash.
    /// </summary>
    public static string AppHotfixResPath
    {
        get
        {
            var productName = UnityEngine.Application.productName;
            var assetPath   = AppResPath;

            if (UnityEngine.Application.isMobilePlatform)
            {
                assetPath = $"{UnityEngine.Application.persistentDataPath}/{productName}/";
            }

            if (UnityEngine.Application.isMobilePlatform && !Directory.Exists(assetPath))
            {
                Directory.CreateDirectory(assetPath);
            }

            return assetPath;
        }
    }

    /// <summary>
    /// 资源目录根路径
    /// </summary>
    public static string AppResPath
    {
        get
        {
            return UnityEngine.Application.streamingAssetsPath;
        }
    }
    /// <summary>
    /// 在线资源目录根路径
    /// </summary>
    public static string AppResPath4Web
    {
        get
        {
            return UnityEngine.Application.streamingAssetsPath;
        }
    }
    public static string DataPath
    {
        get { return UnityEngine.Application.dataPath; }
    }
}
public static class TimeHelper
{
    private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static long ClientNow()
    {
        // Milliseconds since the Unix epoch in UTC, found by dividing elapsed ticks by ticks per
        // millisecond.
        return (DateTime.UtcNow.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond;
    }

    public static long ClientNowSeconds()
    {
        // Integer division truncates, so 1999 ms reads as 1 second.
        return (DateTime.UtcNow.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond / 1000;
    }

    public static double NowSeconds()
    {
        return (DateTime.UtcNow - epoch).TotalMilliseconds / 1000.0;
    }
    
    public static string NowString(string format) {
        // Uses local time, unlike the UTC values of the other methods here.
        return DateTime.Now.ToString(format);
    }


    public static long Now()
    {
        return ClientNow();
    }
    
    /// <summary>
    /// Unix毫秒时间戳转换为指定格式的时间字符串
    /// </summary>
    /// <param name="timeStamp">Unix时间戳，单位毫秒</param>
    /// <returns></returns>
    public static string ConvertLongToDateTime(long timeStamp,string format) 
    { 
        // Appending four zeros to the decimal digits multiplies by 10000, turning milliseconds
        // into 100-nanosecond ticks: 1500 becomes 15000000 ticks, or 1.5 seconds after the epoch.
        long time = long.Parse(timeStamp + "0000");
        TimeSpan toNow = new TimeSpan(time); 
        DateTime dtResult = epoch.Add(toNow);
        return dtResult.ToString(format);
    }
}
public class VectorHelper
{
    /// <summary>
    /// Shared scratch values; Vector3 and Vector2 are structs, so each caller gets its own copy of
    /// the result.
    /// </summary>
    private static Vector3 _vector3 = Vector3.zero;
    private static Vector2 _vector2 = Vector2.zero;

    public static Vector3 ToVector3(float x, float y, float z)
    {
        _vector3.x = x;
        _vector3.y = y;
        _vector3.z = z;
        return _vector3;
    }

    public static Vector2 ToVector2(float x, float y)
    {
        _vector2.x = x;
        _vector2.y = y;
        return _vector2;
    }
}


[System.Serializable]
public class ReferenceCollectorData
{
    public string key;
    public string info;
    public Object gameObject;
}


/// <summary>
/// Orders entries by key with ordinal, culture-independent comparison.
/// </summary>
public class ReferenceCollectorDataComparer : IComparer<ReferenceCollectorData>
{
    public int Compare(ReferenceCollectorData x, ReferenceCollectorData y)
    {
        return string.Compare(x.key, y.key, System.StringComparison.Ordinal);
    }
}
public class ReferenceCollector : MonoBehaviour, ISerializationCallbackReceiver
{
	/// <summary>
	/// Serialized list edited in the inspector; lookups never read it directly, only the dictionary
	/// rebuilt from it.
	/// </summary>
	public List<ReferenceCollectorData> data = new List<ReferenceCollectorData>();

	private readonly Dictionary<string, Object> dict = new Dictionary<string, Object>();

	/// <summary>
	/// Returns null when the key is missing or the stored object is not a T.
	/// </summary>
	public T Get<T>(string key) where T : class
	{
		if (!this.dict.TryGetValue(key, out Object obj))
		{
			return null;
		}
		return obj as T;
	}

	public Object GetObject(string key)
	{
		if (!this.dict.TryGetValue(key, out Object obj))
		{
			return null;
		}
		return obj;
	}

	public void OnBeforeSerialize()
	{
	}

	/// <summary>
	/// Rebuilds the lookup after Unity deserializes the list. When keys repeat, the first entry
	/// wins and later ones are ignored.
	/// </summary>
	public void OnAfterDeserialize()
	{
		this.dict.Clear();
		foreach (ReferenceCollectorData referenceCollectorData in this.data)
		{
			if (!this.dict.ContainsKey(referenceCollectorData.key))
			{
				this.dict.Add(referenceCollectorData.key, referenceCollectorData.gameObject);
			}
		}
	}
}

/// <summary>
/// 记录AB包信息及引用
/// </summary>
public class ABInfo
{
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 引用计数
    /// </summary>
    public int RefCount { get; set; } = 1;

    /// <summary>
    /// assetbundle对象
    /// </summary>
    public AssetBundle AssetBundle;

    /// <summary>
    /// Unload(true) also destroys objects already loaded from the bundle. Count and name are then
    /// reset, so the instance no longer identifies a bundle.
    /// </summary>
    public void OnDestroy()
    {
        if (AssetBundle != null)
        {
            AssetBundle.Unload(true);
        }

        RefCount = 0;
        Name     = "";
    }
}
