/*
 * Loads asset bundles with reference counting and caches every asset they contain, keyed by
 * lower-cased bundle name and then by asset name, so GetAsset can return it later. LoadBundle and
 * LoadBundleAsync walk a bundle's sorted dependency list and load each entry through LoadOneBundle
 * or LoadOneBundleAsync. Those methods either bump the count of a cached bundle or read the file,
 * trying the hotfix folder before the shipped resource folder. When Define.IsAsync is false,
 * assets come from AssetDatabaseHelper instead and no AssetBundle object is kept. UnloadBundle
 * walks the same dependency list and decrements each count, destroying a bundle only when its
 * count falls to zero. Two small loaders turn Unity's async requests into Tasks by polling on
 * GameLoop.onUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

public class ABResources : Singleton<ABResources>, IDisposable
{
    /// <summary>
    /// Maps a lower-cased bundle name to that bundle's assets keyed by asset name; a bundle's entry
    /// is dropped together with the bundle when it is unloaded.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, UnityEngine.Object>> resourceCache = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();
    /// <summary>
    /// Loaded bundles keyed by lower-cased name; RefCount in each ABInfo decides when
    /// UnloadOneBundle may destroy it.
    /// </summary>
    private readonly Dictionary<string, ABInfo> bundles = new Dictionary<string, ABInfo>();

    public static AssetBundleManifest AssetBundleManifestObject { get; set; }

    // 初始化资源AssetBundle外部依赖
    public void Init()
    {
        //只有在异步加载的时候才会进行主包依赖资源加载
        if (Define.IsAsync)
        {
            // The decrypt key is set before any bundle is read, so the root bundle below is also
            // loaded with it.
            AssetBundle.SetAssetBundleDecryptKey("YOUR_ASSETBUNDLE_DECRYPT_KEY");
            LoadOneBundle("StreamingAssets");

            // Relies on LoadOneBundle having cached the manifest under its object name; if the
            // root bundle failed to load, GetAsset logs an error and this becomes null.
            AssetBundleManifestObject = (AssetBundleManifest) GetAsset("StreamingAssets", "AssetBundleManifest");
        }
    }

    public void Dispose()
    {
        // Each bundle is destroyed regardless of its RefCount, then both caches are emptied.
        foreach (var item in this.bundles)
        {
            item.Value.OnDestroy();
        }

        bundles.Clear();
        this.resourceCache.Clear();
    }

    /// <summary>
    /// 获得预制对象资源
    /// </summary>
    public UnityEngine.Object GetAsset(string bundleName, string prefab)
    {
        if (!this.resourceCache.TryGetValue(AssetBundleHelper.BundleNameToLower(bundleName), out Dictionary<string, UnityEngine.Object> dict))
        {
            Debug.LogError($"[!!!ERROR:] 找不到资源: bundle名：{bundleName} 对应的预制体名：{prefab}");
            return null;
        }

        // A missing asset is logged but not returned early, so the result is null just as for a
        // missing bundle.
        if (!dict.TryGetValue(prefab, out UnityEngine.Object resource))
        {
            Debug.LogError($"[!!!ERROR:] 找不到资源: bundle名：{bundleName} 对应的预制体名：{prefab}");
        }

        return resource;
    }

    /// <summary>
    /// 同步获取Bundle
    /// </summary>
    public UnityEngine.AssetBundle GetAssetBundle(string abName)
    {
        if (!this.bundles.TryGetValue(AssetBundleHelper.BundleNameToLower(abName), out ABInfo abInfo))
        {
            Debug.LogError("!!![ERROR:] 找不到Bundle: " + abName);
            return null;
        }

        return abInfo.AssetBundle;
    }

    public void UnloadBundle(string assetBundleName)
    {
        assetBundleName = AssetBundleHelper.BundleNameToLower(assetBundleName);

        // The same dependency list used by LoadBundle, so each bundle counted on load is
        // decremented once here.
        string[] dependencies = DependenciesHelper.GetSortedDependencies(assetBundleName);
        foreach (string dependency in dependencies)
        {
            UnloadOneBundle(dependency);
        }
    }

    private void UnloadOneBundle(string assetBundleName)
    {
        assetBundleName = AssetBundleHelper.BundleNameToLower(assetBundleName);

        if (!this.bundles.TryGetValue(assetBundleName, out ABInfo abInfo))
        {
            // Unlike loading, unloading a bundle that is not registered throws.
            throw new Exception("not found assetBundle: " + assetBundleName);
        }

        // Example: a bundle needed by two loaded bundles has RefCount 2; the first unload leaves 1
        // and returns, and the second reaches 0 and destroys it.
        --abInfo.RefCount;
        if (abInfo.RefCount > 0)
        {
            return;
        }

        // 销毁之前先remove
        bundles.Remove(assetBundleName);

        resourceCache.Remove(assetBundleName);
        abInfo.OnDestroy();
    }

    public void LoadBundle(string assetBundleName)
    {
        try
        {
            assetBundleName = assetBundleName.ToLower();

            string[] dependencies = DependenciesHelper.GetSortedDependencies(assetBundleName);
            foreach (string dependency in dependencies)
            {
                // Empty entries in the dependency list are skipped rather than passed on as a
                // bundle name.
                if (string.IsNullOrEmpty(dependency))
                {
                    continue;
                }

                LoadOneBundle(dependency);
            }
        }
        catch (Exception e)
        {
            // Errors are logged and swallowed; dependencies loaded before the failure stay loaded
            // with their counts raised.
            Debug.LogError($"!!![ERROR]:加载[{assetBundleName}]Bundle错误:{e}");
        }
    }

    public void AddResource(string bundleName, string assetName, UnityEngine.Object resource)
    {
        if (!this.resourceCache.TryGetValue(AssetBundleHelper.BundleNameToLower(bundleName), out Dictionary<string, UnityEngine.Object> dict))
        {
            dict = new Dictionary<string, UnityEngine.Object>();
            this.resourceCache[AssetBundleHelper.BundleNameToLower(bundleName)] = dict;
        }

        // A later asset with the same name in the same bundle overwrites the earlier one.
        dict[assetName] = resource;
    }
    
    public void LoadOneBundle(string assetBundleName)
    {
        // An already registered bundle only gains a reference; its file is not reopened.
        if (this.bundles.TryGetValue(AssetBundleHelper.BundleNameToLower(assetBundleName), out ABInfo abInfo))
        {
            ++abInfo.RefCount;
            return;
        }

        
        string hotfixBundlePath = Path.Combine(PathHelper.AppHotfixResPath, assetBundleName);
        if (Define.IsAsync)
        {
            // 先找Hotfix资源
            AssetBundle assetBundle;
             if (File.Exists(hotfixBundlePath))
            {
                assetBundle = AssetBundle.LoadFromFile(hotfixBundlePath);
            }
            else // 找不到再找Res资源
            {
                hotfixBundlePath = Path.Combine(PathHelper.AppResPath, assetBundleName);
                assetBundle = AssetBundle.LoadFromFile(hotfixBundlePath);
            }

            // Nothing is registered on failure, so a later call tries the files again.
            if (assetBundle == null)
            {
                Debug.Log("!!!【ERROR】:assets bundle not found: " + assetBundleName);
                return;
            }

            // Scene bundles have no loadable assets, so only the bundle itself is registered.
            if (!assetBundle.isStreamedSceneAssetBundle)
            {
                string[] names = assetBundle.GetAllAssetNames();
                foreach (string name in names)
                {
                    string assetName = Path.GetFileNameWithoutExtension(name);
                    UnityEngine.Object obj = assetBundle.LoadAsset(name);
                    // Example: "assets/luas/game/main.lua.txt" has the file name "main.lua", which
                    // contains ".lua", so the key becomes "game/main.lua"; other assets are keyed
                    // by their object name.
                    if (assetName.IndexOf(".lua") != -1)
                    {
                        assetName = name.Replace(".txt", "").Replace("assets/luas/", "");
                    }
                    else
                    {
                        assetName = obj.name;
                    }

                    AddResource(assetBundleName, assetName, obj);
                }
            }

            abInfo = new ABInfo() {Name = assetBundleName, AssetBundle = assetBundle};
            this.bundles[AssetBundleHelper.BundleNameToLower(assetBundleName)] = abInfo;
            return;
        }

        // 加载同步
        {
            // Editor path: asset paths come from AssetDatabaseHelper, and a bundle with no paths
            // is still registered with no assets.
            string[] assetPaths = AssetDatabaseHelper.GetAssetPathsFromAssetBundle(assetBundleName);
            if (assetPaths != null)
            {
                foreach (string path in assetPaths)
                {
                    string assetName = Path.GetFileNameWithoutExtension(path);
                    UnityEngine.Object obj = AssetDatabaseHelper.LoadAssetAtPath(path);
                    if (assetName.IndexOf(".lua") != -1)
                    {
                        // The prefix here is "Assets/Luas/" with capitals, matching asset database
                        // paths, and non-Lua assets keep their file name without extension as key.
                        assetName = path.Replace(".txt", "").Replace("Assets/Luas/", "");
                    }

                    AddResource(assetBundleName, assetName, obj);
                }
            }

            // A null AssetBundle marks an entry created by the asset database path; GetAssetBundle
            // returns null for it.
            abInfo = new ABInfo() {Name = assetBundleName, AssetBundle = null};
            this.bundles[AssetBundleHelper.BundleNameToLower(assetBundleName)] = abInfo;
        }
    }

    public async Task LoadBundleAsync(string assetBundleName)
    {
        assetBundleName = assetBundleName.ToLower();

        string[] dependencies = DependenciesHelper.GetSortedDependencies(assetBundleName);
        // Dependencies are awaited one at a time, in the order returned by GetSortedDependencies.
        foreach (string dependency in dependencies)
        {
            if (string.IsNullOrEmpty(dependency))
            {
                continue;
            }

            // Unlike LoadBundle, exceptions from a dependency propagate to the caller and stop the
            // loop.
            await LoadOneBundleAsync(dependency);
        }
    }

    public async Task LoadOneBundleAsync(string assetBundleName)
    {
        // Registration happens only after the awaits below, so the bundles check sees a bundle
        // only once its load has finished.
        if (this.bundles.TryGetValue(AssetBundleHelper.BundleNameToLower(assetBundleName), out ABInfo abInfo))
        {
            ++abInfo.RefCount;
            return;
        }

        if (Define.IsAsync)
        {
            
            string hotfixBundlePath = Path.Combine(PathHelper.AppHotfixResPath, assetBundleName);
            if (!File.Exists(hotfixBundlePath))
            {
                hotfixBundlePath = Path.Combine(PathHelper.AppResPath, assetBundleName);
            }

            AssetBundle assetBundle;

            // Disposing after the await detaches the loader from GameLoop.onUpdate.
            using (AssetsBundleLoaderAsync bundleLoaderAsync = new AssetsBundleLoaderAsync())
            {
                assetBundle = await bundleLoaderAsync.LoadAsync(hotfixBundlePath);
            }

            if (assetBundle == null)
            {
                // A missing bundle throws here, while LoadOneBundle only logs.
                throw new Exception("assets bundle not found: " + assetBundleName);
            }

            if (!assetBundle.isStreamedSceneAssetBundle)
            {
                UnityEngine.Object[] assets = null;
                using (AssetsLoaderAsync assetsLoaderAsync = new AssetsLoaderAsync(assetBundle))
                {
                    assets = await assetsLoaderAsync.LoadAllAssetsAsync();
                }

                // Every asset here is keyed by its object name, and Lua scripts also by their path
                // as in LoadOneBundle.
                foreach (UnityEngine.Object asset in assets)
                {
                    AddResource(assetBundleName, asset.name, asset);
                }
                foreach (string name in assetBundle.GetAllAssetNames())
                {
                    if (Path.GetFileNameWithoutExtension(name).IndexOf(".lua") != -1)
                    {
                        // Lua assets are loaded synchronously by path from the already opened
                        // bundle.
                        AddResource(assetBundleName, name.Replace(".txt", "").Replace("assets/luas/", ""), assetBundle.LoadAsset(name));
                    }
                }
            }

            abInfo = new ABInfo() { Name = assetBundleName, AssetBundle = assetBundle };
            this.bundles[AssetBundleHelper.BundleNameToLower(assetBundleName)] = abInfo;
            return;
        }

        // 加载同步
        {
            // Editor path, identical to the one in LoadOneBundle.
            string[] assetPaths = AssetDatabaseHelper.GetAssetPathsFromAssetBundle(assetBundleName);
            if (assetPaths != null)
            {
                foreach (string path in assetPaths)
                {
                    string assetName = Path.GetFileNameWithoutExtension(path);
                    UnityEngine.Object obj = AssetDatabaseHelper.LoadAssetAtPath(path);
                    if (assetName.IndexOf(".lua") != -1)
                    {
                        assetName = path.Replace(".txt", "").Replace("Assets/Luas/", "");
                    }

                    AddResource(assetBundleName, assetName, obj);
                }
            }

            abInfo = new ABInfo() { Name = assetBundleName, AssetBundle = null };
            this.bundles[AssetBundleHelper.BundleNameToLower(assetBundleName)] = abInfo;
        }
    }

    public string DebugString()
    {
        StringBuilder stringBuilder = new StringBuilder();

        foreach (ABInfo abInfo in this.bundles.Values)
        {
            // One line per registered bundle in the form "name:refcount".
            stringBuilder.Append($"{abInfo.Name}:{abInfo.RefCount}\n");
        }

        return stringBuilder.ToString();
    }
}

/// <summary>
/// Wraps AssetBundle.LoadFromFileAsync in a Task that is completed by polling the request on each
/// GameLoop update.
/// </summary>
public class AssetsBundleLoaderAsync : IDisposable
{
    private AssetBundleCreateRequest request;

    private TaskCompletionSource<AssetBundle> tcs;

    public AssetsBundleLoaderAsync()
    {
        // Update is hooked from construction, and it reads request without a null check, so
        // LoadAsync must be called before the next update runs.
        GameLoop.onUpdate += Update;
    }

    public void Update()
    {
        if (!this.request.isDone)
        {
            return;
        }

        // TrySetResult makes the calls on later frames, after completion, do nothing.
        this.tcs.TrySetResult(this.request.assetBundle);
    }

    public Task<AssetBundle> LoadAsync(string path)
    {
        this.tcs = new TaskCompletionSource<AssetBundle>();
        this.request = AssetBundle.LoadFromFileAsync(path);
        return tcs.Task;
    }

    public void Dispose()
    {
        // Detaching here is what stops the polling; a loader that is never disposed stays hooked.
        GameLoop.onUpdate -= Update;
        this.request = null;
        this.tcs = null;
    }
}

/// <summary>
/// Wraps AssetBundle.LoadAllAssetsAsync in a Task completed by polling on GameLoop updates; unlike
/// the bundle loader, Update waits while no request exists.
/// </summary>
public class AssetsLoaderAsync : IDisposable
{
    private AssetBundle assetBundle;
    private AssetBundleRequest request;

    private TaskCompletionSource<bool> tcs;

    public AssetsLoaderAsync(AssetBundle ab)
    {
        this.assetBundle = ab;
        GameLoop.onUpdate += Update;
    }

    /// <summary>
    /// Replaces the bundle that the next LoadAllAssetsAsync call reads from.
    /// </summary>
    public void SetAB(AssetBundle ab)
    {
        this.assetBundle = ab;
    }

    public void Update()
    {
        if (this.request == null || !this.request.isDone)
        {
            return;
        }

        this.tcs.TrySetResult(true);
    }

    public void OnDestroy()
    {
        // Clears the references but leaves Update attached to GameLoop.onUpdate; only Dispose
        // detaches it.
        this.assetBundle = null;
        this.request = null;
    }

    public async Task<UnityEngine.Object[]> LoadAllAssetsAsync()
    {
        await InnerLoadAllAssetsAsync();

        // The assets are read from the request after completion, so this must run before Dispose
        // clears the request.
        return this.request.allAssets;
    }

    private Task InnerLoadAllAssetsAsync()
    {
        this.tcs = new TaskCompletionSource<bool>();
        this.request = this.assetBundle.LoadAllAssetsAsync();
        return this.tcs.Task;
    }

    public void Dispose()
    {
        GameLoop.onUpdate -= Update;
        this.assetBundle = null;
        this.request = null;
        this.tcs = null;
    }
}
