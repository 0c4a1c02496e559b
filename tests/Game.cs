using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way the example host does ("Init" scene, frames from the stand-in's loop)
/// and gives tests its log, frames and Lua.
/// </summary>
public static class Game
{
    public static readonly List<string> Log = new List<string>();
    public static string Player;
    private static bool running;

    static Game()
    {
        Application.logMessageReceived += (condition, stackTrace, type) => { lock (Log) Log.Add(condition); };
    }

    public static void Setup()
    {
        FrameThread();
        running = false;
        PlayerLoop.Reset();
        // A new player process starts with no GameLoop hooks and no singletons; those left by earlier tests point at destroyed objects.
        GameLoop.onUpdate = null;
        GameLoop.onFixedUpdate = null;
        GameLoop.onLateUpdate = null;
        foreach (Type type in typeof(GameInit).Assembly.GetTypes())
        {
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
            {
                type.BaseType.GetField("_Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
        if (Player != null && Directory.Exists(Player))
        {
            Directory.Delete(Player, true);
        }
        Player = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Program.Setup(Program.FindAssets(), Player);
        PackTestBundles();
    }

    /// <summary>Starts a fresh game for each test, as a new player process would.</summary>
    public static void Start()
    {
        if (running)
        {
            Quit();
        }
        Setup();
        SceneManager.LoadScene("Init");
        Frames(2);
        Assert.True(APP.GameInit);
        running = true;
    }

    public static void Quit()
    {
        PlayerLoop.Quit();
        running = false;
    }

    public static void Frames(int count)
    {
        FrameThread();
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    // Like Unity's main thread: awaits resume on the frame loop's own context, not the test runner's.
    private static void FrameThread()
    {
        if (SynchronizationContext.Current?.GetType().Assembly != typeof(PlayerLoop).Assembly)
        {
            SynchronizationContext.SetSynchronizationContext(null);
        }
    }

    public static bool Logged(string text)
    {
        lock (Log) return Log.Any(line => line.Contains(text));
    }

    /// <summary>Runs a Lua chunk in the started game and returns tostring of its result.</summary>
    public static string Lua(string chunk)
    {
        APP.LuaState.DoString("function __test_chunk() " + chunk + " end");
        LuaFunction func = APP.LuaState.GetFunction("__test_chunk");
        func.BeginPCall();
        func.PCall();
        string result = func.CheckString();
        func.EndPCall();
        func.Dispose();
        return result;
    }

    /// <summary>Defines a global Lua function from source and calls it with one C# value.</summary>
    public static void CallLua<T>(string name, string source, T arg)
    {
        APP.LuaState.DoString(source, name);
        LuaFunction func = APP.LuaState.GetFunction(name);
        func.Call<T>(arg);
        func.Dispose();
    }

    // The test bundles under tests/Data go beside the game's, and into its manifest.
    private static void PackTestBundles()
    {
        string data = Path.Combine(Path.GetDirectoryName(Program.FindAssets()), "tests", "Data");
        foreach (string folder in Directory.GetDirectories(data, "*.ab"))
        {
            ZipFile.CreateFromDirectory(folder, Path.Combine(Application.streamingAssetsPath, Path.GetFileName(folder)));
        }
        using (ZipArchive manifest = ZipFile.Open(Path.Combine(Application.streamingAssetsPath, "StreamingAssets"), ZipArchiveMode.Update))
        {
            ZipArchiveEntry entry = manifest.Entries.Single(e => e.Name.EndsWith(".manifest"));
            JsonNode json;
            using (Stream stream = entry.Open())
            {
                json = JsonNode.Parse(stream);
            }
            foreach (var bundle in JsonNode.Parse(File.ReadAllText(Path.Combine(data, "bundles.json"))).AsObject())
            {
                json["bundles"][bundle.Key] = bundle.Value.DeepClone();
            }
            entry.Delete();
            using (StreamWriter writer = new StreamWriter(manifest.CreateEntry("assets/AssetBundleManifest.manifest").Open()))
            {
                writer.Write(json.ToJsonString());
            }
        }
    }
}
