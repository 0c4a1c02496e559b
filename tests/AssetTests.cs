/*
 * Drives the asset-bundle loader, prefab and reference-collector lookups, the asset manager,
 * config loading and the bundle-info editor helper, with most tests starting the game through
 * Game.Start first. Bundle reference counts are read back through Count, which parses the loader's
 * debug dump, and most tests that load a bundle unload it again so later tests start from zero
 * counts. OnMobile switches the platform so that zips written with WriteZip into the hotfix folder
 * are picked up, and it deletes that folder afterwards. Global switches such as Define.IsAsync,
 * Define.IsWinPc and Application.streamingAssetsPath are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

/// <summary>
/// Asset bundles (ABResources, AssetManager, GameObjectHelper, the KV resource), config tables
/// (ConfigManager, GameLoader) and the bundle-info editor tool, run in the started game.
/// </summary>
public class AssetTests
{
    /// <summary>
    /// Finds the line of ABResources.DebugString that starts with the bundle name plus a colon and
    /// returns the rest of it: a line "sample_item.ab:2" gives "2". Null means the bundle has no
    /// entry, which the tests read as not loaded; the match is exact, and every caller passes the
    /// lower-case name.
    /// </summary>
    private static string Count(string bundle)
    {
        foreach (string line in APP.ABResources.DebugString().Split('\n'))
        {
            if (line.StartsWith(bundle + ":"))
            {
                return line.Substring(bundle.Length + 1);
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a zip with one entry per pair in nameThenText, where an even index is the entry name
    /// and the next item its UTF-8 text, so the list must have an even length; File.Create
    /// overwrites any existing file.
    /// </summary>
    private static void WriteZip(string path, string password, params string[] nameThenText)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
        {
            // A null password leaves the entries unencrypted; the config-zip test passes a
            // password, so its entries are encrypted.
            zip.Password = password;
            for (int i = 0; i < nameThenText.Length; i += 2)
            {
                zip.PutNextEntry(new ZipEntry(nameThenText[i]));
                byte[] data = System.Text.Encoding.UTF8.GetBytes(nameThenText[i + 1]);
                zip.Write(data, 0, data.Length);
            }
        }
    }

    // Runs body with Application.platform set to Android, so the hotfix folder is
    // persistentDataPath/productName/ and no longer the streaming-assets folder.
    private static void OnMobile(Action<string> body)
    {
        // Saved before the switch so that the finally can restore it even when body throws.
        RuntimePlatform platform = Application.platform;
        Application.platform = RuntimePlatform.Android;
        // Read after the switch because the hotfix path depends on the platform.
        string hotfix = PathHelper.AppHotfixResPath;
        try
        {
            body(hotfix);
        }
        finally
        {
            Application.platform = platform;
            // Both callers write into this folder through WriteZip, which creates it, so the
            // recursive delete finds it and removes everything the body wrote.
            Directory.Delete(hotfix, true);
        }
    }

    [Fact]
    public void InitKeepsTheManifestAndLoadBundleLoadsDependenciesFirstWithTheirAssets()
    {
        Game.Start();
        Assert.Equal(new[] { "sample_base.ab" }, ABResources.AssetBundleManifestObject.GetAllDependencies("sample_item.ab"));
        Assert.Equal("ABResources", Game.Lua("return tostring(Singleton_ABResources.GetInstance())"));
        // A bundle named StreamingAssets is already available right after start, before any
        // LoadBundle.
        Assert.NotNull(APP.ABResources.GetAssetBundle("StreamingAssets"));

        // The dependency comes ahead of the bundle that needs it, which is the order in which
        // LoadBundle loads them.
        Assert.Equal(new[] { "sample_base.ab", "sample_item.ab" }, DependenciesHelper.GetSortedDependencies("sample_item.ab"));
        // The name is in mixed case: Count and GetAsset below use other casings ("sample_item.ab",
        // "Sample_Base.ab") and still find it, so names are matched without regard to case.
        APP.ABResources.LoadBundle("Sample_Item.ab");
        try
        {
            // Loading sample_item.ab also loads its dependency once, so each holds one reference.
            Assert.Equal("1", Count("sample_base.ab"));
            Assert.Equal("1", Count("sample_item.ab"));
            Assert.IsType<GameObject>(APP.ABResources.GetAsset("sample_item.ab", "Item"));
            Assert.Equal("base note", ((TextAsset)APP.ABResources.GetAsset("Sample_Base.ab", "note")).text);
            Assert.NotNull(APP.ABResources.GetAssetBundle("sample_item.ab"));
            // Lua scripts are keyed by their path under assets/luas without ".txt".
            Assert.Contains("log", ((TextAsset)APP.ABResources.GetAsset("luas_lua.ab", "game/log.lua")).text);

            // A missing asset or bundle gives null and logs a message instead of throwing;
            // Game.Logged checks for the exact log text.
            Assert.Null(APP.ABResources.GetAsset("sample_item.ab", "Nothing"));
            Assert.True(Game.Logged("bundle名：sample_item.ab 对应的预制体名：Nothing"));
            Assert.Null(APP.ABResources.GetAssetBundle("nothing.ab"));
            Assert.True(Game.Logged("找不到Bundle: nothing.ab"));
        }
        finally
        {
            // Unloading sample_item.ab also takes one reference off sample_base.ab, which brings
            // both back to zero.
            APP.ABResources.UnloadBundle("sample_item.ab");
        }
    }

    [Fact]
    public void UnloadBundleTakesOneReferenceOffEachAndThrowsForABundleNotLoaded()
    {
        Game.Start();
        APP.ABResources.LoadBundle("sample_item.ab");
        APP.ABResources.LoadBundle("sample_base.ab");
        APP.ABResources.LoadBundle("sample_item.ab");
        // Trace: the first item load gives item 1 and base 1, the base load raises base to 2, and
        // the second item load gives item 2 and base 3, because each item load also references its
        // dependency.
        Assert.Equal("3", Count("sample_base.ab"));
        Assert.Equal("2", Count("sample_item.ab"));
        // Kept across the unloads to see when the asset object goes away.
        GameObject item = (GameObject)APP.ABResources.GetAsset("sample_item.ab", "Item");

        APP.ABResources.UnloadBundle("sample_item.ab");
        Assert.Equal("2", Count("sample_base.ab"));
        Assert.Equal("1", Count("sample_item.ab"));
        // While one reference remains, GetAsset returns the very same object.
        Assert.Same(item, APP.ABResources.GetAsset("sample_item.ab", "Item"));

        APP.ABResources.UnloadBundle("sample_item.ab");
        Assert.Equal("1", Count("sample_base.ab"));
        Assert.Null(Count("sample_item.ab"));
        Assert.Null(APP.ABResources.GetAsset("sample_item.ab", "Item"));
        // Compared with == rather than Assert.Null so that the object's own equality decides; the
        // test expects it to count as null once the last reference is gone.
        Assert.True(item == null);

        APP.ABResources.UnloadBundle("sample_base.ab");
        Assert.Null(Count("sample_base.ab"));
        // Unloading sample_item.ab when nothing is loaded fails on sample_base.ab, which shows
        // that the dependency is handled ahead of the bundle itself.
        Exception e = Assert.Throws<Exception>(() => APP.ABResources.UnloadBundle("sample_item.ab"));
        Assert.Equal("not found assetBundle: sample_base.ab", e.Message);
    }

    [Fact]
    public void WithBundlesNotBuiltLoadBundleReadsTheBundleSourceFolder()
    {
        Game.Start();
        // Define.IsAsync is global, so the finally sets it back to true for the tests that follow.
        Define.IsAsync = false;
        try
        {
            APP.ABResources.LoadBundle("Bowling.ab");
            Assert.Equal("1", Count("bowling.ab"));
            Assert.Equal("Gold", Assert.IsType<Material>(APP.ABResources.GetAsset("bowling.ab", "Gold")).name);
            Assert.IsType<GameObject>(APP.ABResources.GetAsset("bowling.ab", "Ball"));
            APP.ABResources.UnloadBundle("bowling.ab");
            Assert.Null(Count("bowling.ab"));
        }
        finally
        {
            Define.IsAsync = true;
        }
    }

    [Fact]
    public void AHotfixCopyWinsAndAMissingBundleIsNotRegistered()
    {
        Game.Start();
        OnMobile(hotfix =>
        {
            // A plain zip serves as the bundle: its assets/note.txt entry is read as the text
            // asset "note", and because it sits in the hotfix folder it overrides the shipped
            // sample_base.ab.
            WriteZip(Path.Combine(hotfix, "sample_base.ab"), null, "assets/note.txt", "hotfix note");
            APP.ABResources.LoadBundle("sample_base.ab");
            try
            {
                Assert.Equal("hotfix note", ((TextAsset)APP.ABResources.GetAsset("sample_base.ab", "note")).text);
            }
            finally
            {
                APP.ABResources.UnloadBundle("sample_base.ab");
            }

            // A bundle found in neither place is logged and never counted, instead of throwing as
            // the async load does.
            APP.ABResources.LoadBundle("nothing.ab");
            Assert.True(Game.Logged("assets bundle not found: nothing.ab"));
            Assert.Null(Count("nothing.ab"));
        });
    }

    [Fact]
    public void LoadBundleAsyncCompletesOverFramesAndThrowsForAMissingFile()
    {
        Game.Start();
        Task load = APP.ABResources.LoadBundleAsync("sample_item.ab");
        // The load is not finished on return; it advances as Game.Frames runs frames.
        Assert.False(load.IsCompleted);
        Game.Frames(20);
        Assert.True(load.IsCompletedSuccessfully);
        try
        {
            Assert.Equal("1", Count("sample_base.ab"));
            Assert.Equal("1", Count("sample_item.ab"));
            Assert.IsType<GameObject>(APP.ABResources.GetAsset("sample_item.ab", "Item"));
            Assert.Equal("item info", ((TextAsset)APP.ABResources.GetAsset("sample_item.ab", "info")).text);
        }
        finally
        {
            APP.ABResources.UnloadBundle("sample_item.ab");
        }

        // Lua scripts are keyed by their path as the sync loader keys them.
        WriteZip(Path.Combine(Application.streamingAssetsPath, "luas_more.ab"), null, "assets/luas/game/more.lua.txt", "return 'more'");
        load = APP.ABResources.LoadBundleAsync("luas_more.ab");
        Game.Frames(20);
        Assert.True(load.IsCompletedSuccessfully);
        Assert.Equal("return 'more'", ((TextAsset)APP.ABResources.GetAsset("luas_more.ab", "game/more.lua")).text);

        Task missing = APP.ABResources.LoadBundleAsync("nothing.ab");
        Game.Frames(2);
        // A missing file faults the task instead of logging; Task.Exception is an
        // AggregateException, so the message is on its InnerException.
        Assert.True(missing.IsFaulted);
        Assert.Equal("assets bundle not found: nothing.ab", missing.Exception.InnerException.Message);
        Assert.Null(Count("nothing.ab"));
    }

    [Fact]
    public void PrefabsAndReferenceCollectorLookupsReachTheBundleAssetsAndTheKvTexts()
    {
        Game.Start();
        APP.ABResources.LoadBundle("sample_item.ab");
        try
        {
            // "Sample/Item" reaches the prefab Item in the loaded sample_item.ab, and the path
            // list walks down to its child Icon.
            GameObject icon = GameObjectHelper.GetObjectInABPaths("Sample/Item", new[] { "Icon" });
            GameObject item = (GameObject)APP.ABResources.GetAsset("sample_item.ab", "Item");
            Assert.Same(item.transform.Find("Icon").gameObject, icon);
            // A list whose later name matches nothing still yields the Icon object.
            Assert.Same(icon, GameObjectHelper.GetObjectInABPaths("Sample/Item", new[] { "Icon", "None" }));
            // GetTextAsset looks up a key on the prefab: Info gives the bundle's text, while Icon
            // gives null rather than throwing.
            Assert.Equal("item info", GameObjectHelper.GetTextAsset(item, "Info").text);
            Assert.Null(GameObjectHelper.GetTextAsset(item, "Icon"));
            // A bundle path that is not loaded gives null and logs the path together with the
            // names asked for.
            Assert.Null(GameObjectHelper.GetObjectInABPaths("Sample/Other", new[] { "Icon" }));
            Assert.True(Game.Logged("abName:Sample/Other  paths:Icon"));
            // Get throws for a key that the Icon object cannot supply, instead of returning null
            // as GetTextAsset does.
            Exception e = Assert.Throws<Exception>(() => GameObjectHelper.Get(icon, "Info"));
            Assert.Equal("获取Icon的ReferenceCollector key失败, key: Info", e.Message);

            APP.AssetManager.AddPrefab("sample.item", item);
            APP.AssetManager.AddPrefab("sample.info", GameObjectHelper.GetTextAsset(item, "Info"));
            // Lua re-registers under sample.copy the object that GetPrefab returned, and C# then
            // gets back the same item. sample.info, added with a TextAsset, reads as nil in Lua,
            // just as the unknown key does, and the unknown key also logs.
            Assert.Equal("true true", Game.Lua(
                "local m = Singleton_AssetManager.GetInstance() " +
                "m:AddPrefab('sample.copy', m:GetPrefab('sample.item')) " +
                "return tostring(m:GetPrefab('sample.info') == nil) .. ' ' .. tostring(m:GetPrefab('sample.none') == nil)"));
            Assert.Same(item, APP.AssetManager.GetPrefab("sample.copy"));
            Assert.True(Game.Logged("没有对应Key值:sample.none"));
        }
        finally
        {
            APP.ABResources.UnloadBundle("sample_item.ab");
        }

        // The KV texts loaded at start match the files on disk: the proto address, the raw
        // Version.txt text, and the ToluaCorePath list as the keys of the ToluaCoreLuaFile table.
        string kv = Path.Combine(Application.dataPath, "Resources", "KV");
        GlobalProto proto = JsonHelper.FromJson<GlobalProto>(File.ReadAllText(Path.Combine(kv, "GlobalProto.txt")));
        Assert.Equal(proto.Address, GlobalConfigComponent.Instance.GlobalProto.Address);
        Assert.Equal(File.ReadAllText(Path.Combine(kv, "Version.txt")), GlobalConfigComponent.GetLocalDevInfoConfig());
        Assert.Equal(JsonHelper.FromJson<ToluaCoreLuaFile>(File.ReadAllText(Path.Combine(kv, "ToluaCoreLuaFile.txt"))).ToluaCorePath,
            GlobalConfigComponent.Instance.ToluaCoreLuaFile.Keys);
    }

    [Fact]
    public void LuaReadsConfigTextsFromTheConfigZipThroughGameLoader()
    {
        Game.Start();
        string text = File.ReadAllText(Path.Combine(Application.dataPath, "Logic", "Config", "game.json"));
        // A config is named by its path under Logic, so Logic/Config/game.json is
        // "Config/game.json"; an unknown path gives nil.
        Assert.Equal(text, Game.Lua("return Singleton_GameLoader.GetInstance():LoadFileString('Config/game.json')"));
        Assert.Equal("nil", Game.Lua("return tostring(Singleton_GameLoader.GetInstance():LoadFileString('Config/none.json'))"));
        Assert.Equal("1 " + text, Game.Lua("local texts = Singleton_GameLoader.GetInstance():LoadFilesString('Config/') return texts.Count .. ' ' .. texts[0]"));
        // An unknown folder or file gives null from ConfigManager, not an empty list or an empty
        // string.
        Assert.Null(APP.ConfigManager.GetConfigs("Other/"));
        Assert.Null(APP.ConfigManager.GetConfig("Other/game.json"));
    }

    [Fact]
    public void ConfigZipComesFromTheHotfixFolderFirstElseFromADownloadThatMayFail()
    {
        Game.Start();
        OnMobile(hotfix =>
        {
            // Encrypted with the password; file_list.json maps the prefix "Data/" to its files in
            // order, and that order is what GetConfigs returns below.
            WriteZip(Path.Combine(hotfix, "cfg.zip"), "CONFIG_ZIP_PASSWORD",
                "file_list.json", "{\"Data/\": [\"Data/x.json\", \"Data/y.json\"]}",
                "Data/x.json", "{\"x\": 1}", "Data/y.json", "{\"y\": 2}");
            ConfigManager fromHotfix = new ConfigManager();
            // A hotfix copy is read at once: the task has already completed when LoadConfigZip
            // returns.
            Assert.True(fromHotfix.LoadConfigZip().IsCompletedSuccessfully);
            Assert.True(fromHotfix.isDone);
            Assert.Equal("{\"y\": 2}", fromHotfix.GetConfig("Data/y.json"));
            Assert.Equal(new List<string> { "{\"x\": 1}", "{\"y\": 2}" }, fromHotfix.GetConfigs("Data/"));
            // Only what the zip holds is known, so the shipped Config/game.json is absent.
            Assert.Null(fromHotfix.GetConfig("Config/game.json"));

            File.Delete(Path.Combine(hotfix, "cfg.zip"));
            ConfigManager downloaded = new ConfigManager();
            Task load = downloaded.LoadConfigZip();
            // With the hotfix copy deleted, the zip is downloaded over a few frames and then
            // serves the shipped config.
            Assert.False(downloaded.isDone);
            Game.Frames(3);
            Assert.True(load.IsCompletedSuccessfully);
            Assert.True(downloaded.isDone);
            Assert.Equal(File.ReadAllText(Path.Combine(Application.dataPath, "Logic", "Config", "game.json")), downloaded.GetConfig("Config/game.json"));

            string streaming = Application.streamingAssetsPath;
            // Streaming assets now point at the hotfix folder, which no longer has cfg.zip, so the
            // download fails: isDone stays false and no config is found.
            Application.streamingAssetsPath = hotfix;
            try
            {
                ConfigManager failed = new ConfigManager();
                failed.StartLoadConfigZip();
                Game.Frames(2);
                Assert.False(failed.isDone);
                Assert.Null(failed.GetConfig("Config/game.json"));
            }
            finally
            {
                Application.streamingAssetsPath = streaming;
            }
        });
    }

    [Fact]
    public void OnWinPcTheLooseConfigFilesAreReadAtOnce()
    {
        Game.Start();
        // On Windows PC the loose files under Logic are read at once, so isDone is already true
        // when StartLoadConfigZip returns; the global flag is reset in finally.
        Define.IsWinPc = true;
        try
        {
            ConfigManager configs = new ConfigManager();
            configs.StartLoadConfigZip();
            Assert.True(configs.isDone);
            Assert.Equal(File.ReadAllText(Path.Combine(Application.dataPath, "Logic", "Config", "game.json")), configs.GetConfig("Config/game.json"));
        }
        finally
        {
            Define.IsWinPc = false;
        }
    }

    [Fact]
    public void BundlesInfoHelperReadsChangesAndRewritesTheBundlesInfoFile()
    {
        // The helper works relative to the current folder (the project folder in the editor); the log files stay there too.
        string root = Directory.GetCurrentDirectory();
        string file = Path.Combine(root, "Assets", "Bundles", "BundlesInfo.json");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // Starts each run from a copy of the project's BundlesInfo.json, overwriting any copy left
        // from before.
        File.Copy(Path.Combine(Program.FindAssets(), "Bundles", "BundlesInfo.json"), file, true);
        try
        {
            var info = BundlesInfoHelper.GetBundlesInfo();
            List<RefCtlObj> item = info["Sample"]["Item"];
            Assert.Equal(new[] { "Icon", "Info" }, item.ConvertAll(o => o.key));
            // A second entry with the key Icon, so that the later changes by key show whether they
            // hit one entry or both.
            item.Add(new RefCtlObj { key = "Icon", alias = "second", path = "Assets/second.prefab" });
            // The path returned is relative to the current folder; the saved JSON is indented (a
            // line break and eight spaces before "Sample") and has no selfObj field.
            Assert.Equal(Path.Combine("Assets/Bundles", "BundlesInfo.json"), BundlesInfoHelper.SaveBundlesInfo(info));
            string saved = File.ReadAllText(file);
            Assert.Contains("{\n        \"Sample\": {", saved);
            Assert.DoesNotContain("selfObj", saved);

            // Changing by bundle and key rewrites every entry with that key, so both Icon entries
            // move and the Info entry keeps its path.
            BundlesInfoHelper.ChangeBundlesPathFromBundelsInfo("Item", "Icon", "Assets/moved.prefab");
            item = BundlesInfoHelper.GetBundlesInfo()["Sample"]["Item"];
            Assert.Equal(new[] { "Assets/moved.prefab", item[1].path, "Assets/moved.prefab" }, item.ConvertAll(o => o.path));
            // After Info is pointed at the game config, GetBundlesObject loads that file as a
            // TextAsset.
            BundlesInfoHelper.ChangeBundlesPathFromBundelsInfo("Item", "Info", "Assets/Logic/Config/game.json");
            Assert.Equal(File.ReadAllText(Path.Combine(Application.dataPath, "Logic", "Config", "game.json")), ((TextAsset)BundlesInfoHelper.GetBundlesObject("Item", "Info")).text);

            // Only the first entry keyed Icon is removed: the added one, with alias "second",
            // stays, unlike the path change above, which hit both.
            BundlesInfoHelper.RemoveBundle("Item", "Icon");
            item = BundlesInfoHelper.GetBundlesInfo()["Sample"]["Item"];
            Assert.Equal(new[] { "info", "second" }, item.ConvertAll(o => o.alias));

            // ClearBundle empties the Item list but keeps the Item key.
            BundlesInfoHelper.ClearBundle("Item");
            Assert.Empty(BundlesInfoHelper.GetBundlesInfo()["Sample"]["Item"]);

            Directory.Delete(Path.Combine(root, "Assets", "Bundles"), true);
            // A plain file in place of the Bundles folder makes the save fail, which
            // SaveBundlesInfo reports by returning null rather than throwing.
            File.WriteAllText(Path.Combine(root, "Assets", "Bundles"), "");
            Assert.Null(BundlesInfoHelper.SaveBundlesInfo(info));
        }
        finally
        {
            // Deletes the file that replaced the Bundles folder, then the whole Assets tree
            // created under the current folder.
            File.Delete(Path.Combine(root, "Assets", "Bundles"));
            Directory.Delete(Path.Combine(root, "Assets"), true);
        }
    }
}
