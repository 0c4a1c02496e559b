/*
 * Drives the hot_update scene against a local GameServer. A newer served version is downloaded
 * into the hotfix folder before Init starts, while a HotVersion.json already at the served version
 * downloads nothing. A failed server query or a failed download shows a retry button, and a
 * version name the app cannot update offers the server's download_url instead. Each scenario
 * starts from a fresh player folder through StartFirstScene, and Net.Until runs frames while it
 * waits for the asynchronous steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HotUpdateTests
{
    // The first scene as the host builds it, in a fresh player folder; prepare gets the hotfix folder first.
    static GComponent StartFirstScene(Action<string> prepare = null)
    {
        // Quit then Setup gives a fresh player folder and cleared singletons. Game.Start is not
        // used, because it would load Init and assert GameInit.
        Game.Quit();
        Game.Setup();
        // prepare runs after Setup, so the files it writes land in the new player's hotfix folder.
        prepare?.Invoke(PathHelper.AppHotfixResPath);
        // GameInit is cleared so that tests can wait for it to turn true once the scene hands over
        // to Init.
        APP.GameInit = false;
        SceneManager.LoadScene("hot_update");
        return GameObject.Find("HotUpdate").GetComponent<UIPanel>().ui;
    }

    static void HotVersion(string folder, string name, int code)
    {
        // Writes the local resVer that the scene compares with the server's. For example, name
        // "0.9" and code 1 give the ClientVersion "0.9.1" asserted below.
        File.WriteAllText(Path.Combine(folder, "HotVersion.json"), $"{{\"resVer\":{{\"name\":\"{name}\",\"code\":{code},\"channelId\":1}}}}");
    }

    static JsonNode ServerDict(GameServer server)
    {
        return JsonNode.Parse(server.Settings.DataDictJson);
    }

    static bool Shows(GComponent ui, string title, string button)
    {
        GButton btn = ui.GetChild("download_btn").asButton;
        // True only when the title text, the button's visibility and the button's label all match
        // at the same time.
        return ui.GetChild("title").asTextField.text == title && btn.visible && btn.text == button;
    }

    [Fact]
    public void NewerCodeIsDownloadedIntoTheHotfixFolderThenInitStartsAndAnUpToDateStartDownloadsNothing()
    {
        using (GameServer server = GameServer.Start())
        {
            JsonNode hot = ServerDict(server)["hot_update"];
            string version = $"{(string)hot["name"]}.{(int)hot["code"]}";
            string served = Path.Combine(server.Settings.ResourceFolder, (string)hot["name"], ((int)hot["code"]).ToString());
            // Only bare file names are kept, because the check below looks for each file directly
            // under the hotfix folder.
            string[] files = Directory.GetFiles(served, "*", SearchOption.AllDirectories).Select(f => Path.GetFileName(f)).ToArray();
            Assert.NotEmpty(files);

            GProgressBar bar = StartFirstScene().GetChild("progress_bar").asProgress;
            Assert.True(Net.Until(() => APP.GameInit));
            Assert.Equal("Init", SceneManager.GetActiveScene().name);
            Assert.True(bar.value >= 100);
            Assert.All(files, f => Assert.True(File.Exists(Path.Combine(PathHelper.AppHotfixResPath, f)), f));
            Assert.Equal(version, APP.ClientVersion);
            // Log uploads happen asynchronously, so the test waits until one upload's data query
            // carries the new version in that field pattern.
            Assert.True(Net.Until(() => server.LogUploads.Any(u => u.Query["data"].Contains($";1014;{version};"))));
            Assert.NotNull(APP.GlobalConfigComponent.ServerInfo);
            Assert.Equal((string)ServerDict(server)["res_ip"], APP.GlobalConfigComponent.ServerInfo.res_ip);

            StartFirstScene(folder => HotVersion(folder, (string)hot["name"], (int)hot["code"]));
            Assert.True(Net.Until(() => APP.GameInit));
            // HotVersion already matches the served name and code, so nothing is downloaded and
            // the fresh hotfix folder stays without the served files.
            Assert.All(files, f => Assert.False(File.Exists(Path.Combine(PathHelper.AppHotfixResPath, f)), f));
            Assert.Equal(version, APP.ClientVersion);
        }
        Game.Quit();
    }

    [Fact]
    public void FailedServerQueryAndFailedDownloadOfferRetryThatGoesOn()
    {
        GComponent ui = StartFirstScene();
        // No server runs yet, so the query fails. The wait is capped at 300 frames instead of the
        // default 500.
        Assert.True(Net.Until(() => Shows(ui, "服务器地址获取失败，请重试", "重 试"), 300));
        Assert.False(APP.GameInit);
        using (GameServer server = GameServer.Start())
        {
            // The retry runs against the server that has just started, and the same scene goes on
            // to Init without a restart.
            ui.GetChild("download_btn").onClick.Call();
            Assert.True(Net.Until(() => APP.GameInit));
        }

        // A resource folder without the zips: the download fails, retry once the files are served.
        string empty = Directory.CreateTempSubdirectory("hot-update-empty-").FullName;
        // A copy of the server settings points resource_folder at the empty temporary folder. The
        // query succeeds there, but the zips cannot be served.
        JsonNode settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server.json")));
        settings["resource_folder"] = empty;
        string emptySettings = Path.Combine(empty, "server.json");
        File.WriteAllText(emptySettings, settings.ToJsonString());
        using (GameServer server = GameServer.Start(emptySettings))
        {
            ui = StartFirstScene();
            Assert.True(Net.Until(() => Shows(ui, "资源下载失败，请检查网络是否正常", "重 试")));
        }
        // Leaving the using block stopped that server. The retry below runs against a normal
        // server while the same ui stays up.
        Assert.False(APP.GameInit);
        using (GameServer server = GameServer.Start())
        {
            ui.GetChild("download_btn").onClick.Call();
            Assert.True(Net.Until(() => APP.GameInit));
            Assert.Equal($"{(string)ServerDict(server)["hot_update"]["name"]}.{(int)ServerDict(server)["hot_update"]["code"]}", APP.ClientVersion);

            // A GlobalProto set by the game is where the query goes.
            APP.GlobalConfigComponent.GlobalProto = new GlobalProto { ConfigKey = "bowling", Address = "127.0.0.1:1" };
            // The retry failure shown with this GlobalProto set proves that the query used its
            // address. The finally block clears it so that later starts use the default query.
            try
            {
                ui = StartFirstScene();
                Assert.True(Net.Until(() => Shows(ui, "服务器地址获取失败，请重试", "重 试"), 300));
            }
            finally
            {
                APP.GlobalConfigComponent.GlobalProto = null;
            }
        }
        Game.Quit();
    }

    [Fact]
    public void VersionNameTheAppCannotHotUpdateOffersTheDownloadUrl()
    {
        using (GameServer server = GameServer.Start())
        {
            GComponent ui = StartFirstScene(folder => HotVersion(folder, "0.9", 1));
            // Version 0.9 is one the app cannot hot-update, so the button offers a download
            // instead of a retry.
            Assert.True(Net.Until(() => Shows(ui, "版本过旧，请下载最新版本", "前往下载")));
            ui.GetChild("download_btn").onClick.Call();
            // Application.openedURLs records the opened URLs, and the last one must be the
            // server's download_url.
            Assert.Equal((string)ServerDict(server)["download_url"], Application.openedURLs.Last());
            // Thirty more frames show that the scene stays put: GameInit stays false and
            // ClientVersion keeps the local 0.9.1.
            Game.Frames(30);
            Assert.False(APP.GameInit);
            Assert.Equal("0.9.1", APP.ClientVersion);
        }
        Game.Quit();
    }
}
