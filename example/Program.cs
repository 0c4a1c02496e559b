/*
 * Main picks the assets folder and frame count. Setup then packs the bundle sources into a Player
 * folder beside the binary, points the Application paths at it and maps two scene names to builder
 * methods. Only then does Main start GameServer and load "hot_update", whose builder makes the
 * update panel and a Downloader; the "Init" builder makes the camera rig, the map root and the
 * game loader. A fixed number of frames runs with a sleep after each, and Quit runs while the
 * server is still open.
 */
using System;
using System.IO;
using System.Threading;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: does what the Unity player does for this client. It packs StreamingAssets, sets
/// the Application paths, starts the stand-in game server on loopback, builds the objects that the
/// first scene and the "Init" scene hold, runs the frames and quits.
/// Usage: dotnet run --project example [assets folder] [frame count]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // An explicit path is made absolute, so a relative argument resolves against the working
        // directory. Without one, FindAssets searches upward from the binary.
        string assets = args.Length > 0 ? Path.GetFullPath(args[0]) : FindAssets();
        // int.Parse throws on a non-numeric second argument, which ends the run before Setup.
        int frames = args.Length > 1 ? int.Parse(args[1]) : 300;
        string player = Path.Combine(AppContext.BaseDirectory, "Player");
        Setup(assets, player);
        using (GameServer.Start())
        {
            SceneManager.LoadScene("hot_update");
            for (int i = 0; i < frames; i++)
            {
                PlayerLoop.RunFrame();
                // frameTime is in seconds and the cast truncates, so 0.0333 becomes 33 ms.
                Thread.Sleep((int)(PlayerLoop.frameTime * 1000));
            }
            PlayerLoop.Quit();
        }
        return 0;
    }

    public static void Setup(string assets, string player)
    {
        // Pack takes its paths as arguments, so it can run before the Application paths below are
        // set.
        Packer.Pack(assets, Path.Combine(player, "StreamingAssets"));
        Application.dataPath = assets;
        Application.streamingAssetsPath = Path.Combine(player, "StreamingAssets");
        Application.persistentDataPath = Path.Combine(player, "Persistent");
        Directory.CreateDirectory(Application.persistentDataPath);
        Application.platform = RuntimePlatform.WindowsEditor;
        // LoadScene finds builders by these names, so "hot_update" must match the name Main loads.
        SceneManager.RegisterScene("hot_update", BuildHotUpdateScene);
        SceneManager.RegisterScene("Init", BuildInitScene);
    }

    public static void BuildHotUpdateScene()
    {
        UIPackage.AddPackage("FairyGUI/hot_update");
        GameObject go = new GameObject("HotUpdate");
        UIPanel panel = go.AddComponent<UIPanel>();
        panel.packageName = "hot_update";
        panel.componentName = "hot_update";
        panel.CreateUI();
        go.AddComponent<Downloader>();
    }

    public static void BuildInitScene()
    {
        GameObject cameraRoot = new GameObject("CameraRoot");
        GameObject camera = new GameObject("Camera");
        // Unity's Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.transform.SetParent(cameraRoot.transform);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        cameraRoot.AddComponent<CameraCtrl>();
        new GameObject("Map");
        GameObject loader = new GameObject("GameLoader");
        loader.AddComponent<GameInit>();
        loader.AddComponent<DebugGUI>();
    }

    public static string FindAssets()
    {
        // The first folder holding Assets/Logic wins, starting with the binary's own folder.
        // Parent is null at the root, which ends the loop.
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (Directory.Exists(Path.Combine(dir.FullName, "Assets", "Logic")))
            {
                return Path.Combine(dir.FullName, "Assets");
            }
        }
        throw new DirectoryNotFoundException("Assets folder not found");
    }
}
