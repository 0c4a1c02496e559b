/*
 * Exercises the game's platform layer end to end in a running player: analytics batches sent to a
 * local server, log files, the Lua-facing middle API, save files and the AppMidManager platform
 * bridges. Most tests drive Lua chunks through Game.Lua. They read the shared Game.Log and
 * AndroidJavaClass.Calls lists under a lock, taking a count first so only lines added afterwards
 * are checked. The Define flags, the cached AppMidManager instance and Application settings are
 * process-wide, so each test that changes them saves them first and restores them in finally.
 * Setting the instance to null makes the next AppMidManager.Instance pick a class again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Analytics uploads, log files, save data, the middle API and the platform bridge.
/// </summary>
public class PlatformTests
{
    // Reaches AppMidManager's cached instance so a test can choose the platform class again.
    private class AppMidSwitch : AppMidManager
    {
        /// <summary>
        /// Gives access to the protected static s_Instance through a subclass; writing null here
        /// lets the next AppMidManager.Instance read choose a class from the current Define flags.
        /// </summary>
        public static AppMidManager Current { get { return s_Instance; } set { s_Instance = value; } }
    }

    /// <summary>
    /// Snapshot of the five Define flags; Save before a test and Restore in finally keep changed
    /// flags from leaking into later tests in the same process.
    /// </summary>
    private struct Flags
    {
        public bool Editor, WinPc, Android, Iphone, Async;

        public static Flags Save()
        {
            return new Flags { Editor = Define.IsEditorMode, WinPc = Define.IsWinPc, Android = Define.IsAndroid, Iphone = Define.IsIphone, Async = Define.IsAsync };
        }

        public void Restore()
        {
            Define.IsEditorMode = Editor;
            Define.IsWinPc = WinPc;
            Define.IsAndroid = Android;
            Define.IsIphone = Iphone;
            Define.IsAsync = Async;
        }
    }

    /// <summary>
    /// Sets four flags but leaves Define.IsAsync as it was; callers still use Flags to undo the
    /// change.
    /// </summary>
    private static void SetFlags(bool editor, bool winPc, bool android, bool iphone)
    {
        Define.IsEditorMode = editor;
        Define.IsWinPc = winPc;
        Define.IsAndroid = android;
        Define.IsIphone = iphone;
    }

    private static int LogCount()
    {
        lock (Game.Log) return Game.Log.Count;
    }

    private static bool LoggedSince(int start, string text)
    {
        // Skip(start) limits the search to lines added after a LogCount taken earlier, so text
        // logged by earlier tests cannot satisfy the check.
        lock (Game.Log) return Game.Log.Skip(start).Any(line => line.Contains(text));
    }

    private static List<string> AndroidCallsSince(int start)
    {
        // The calls after index start are copied into a new list while the lock is held, so later
        // appends cannot change the returned list.
        lock (AndroidJavaClass.Calls) return AndroidJavaClass.Calls.Skip(start).ToList();
    }

    private static void FramesUntil(Func<bool> done)
    {
        // Pumps player frames until done() holds, and fails once 60 seconds of wall-clock time
        // have passed; the 2 ms sleep gives other threads time between frames.
        DateTime end = DateTime.Now.AddSeconds(60);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            PlayerLoop.RunFrame();
            Thread.Sleep(2);
        }
    }

    private static string[] Records(LogUpload upload)
    {
        // Each upload carries its batch as a JSON string array in the data query field.
        return JsonSerializer.Deserialize<string[]>(upload.Query["data"]);
    }

    [Fact]
    public void DownloaderStartsAnalyticsAndEachUploadSendsTheNewRecordsOnce()
    {
        using (GameServer server = GameServer.Start())
        {
            // Quit then Setup gives a fresh game for the hot_update scene, and start marks where
            // this run's log lines begin.
            Game.Quit();
            Game.Setup();
            int start = LogCount();
            SceneManager.LoadScene("hot_update");
            // Uploads are sent without waiting, so the server may record the last one a little later.
            FramesUntil(() => LoggedSince(start, "[lua] init_game") && server.LogUploads.Any(u => Records(u).Any(r => r.Contains(";1014;"))));

            List<LogUpload> uploads = server.LogUploads;
            // Every upload targets the same table, and the first one is tagged with the bridge's
            // UDID.
            Assert.All(uploads, u => Assert.Equal("client", u.Query["table_name"]));
            Assert.Equal(APP.AppMidManager.Device_GetUDID(), uploads[0].Query["uuid"]);
            // A sent batch is cleared: no record travels twice, and each new record goes in its own upload.
            List<string> records = uploads.SelectMany(Records).ToList();
            Assert.Equal(records.Count, records.Distinct().Count());
            // Finds the batches holding the 1001 and 1014 records; 1001 must go out in an earlier
            // upload than 1014.
            int active = uploads.FindIndex(u => Records(u).Any(r => r.Contains(";1001;")));
            int update = uploads.FindIndex(u => Records(u).Any(r => r.Contains(";1014;")));
            Assert.True(active >= 0 && update > active);

            // date;uid;udid;time;channel;name.code;time;count then the record's own fields.
            string[] first = Records(uploads[active]).Last().TrimEnd('\n').Split(';');
            // Field 0 is today's local date in yyyy-MM-dd, field 1 the uid and field 4 the channel
            // id from the local version info.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), first[0]);
            Assert.Equal("0", first[1]);
            Assert.Equal(APP.GlobalConfigComponent.LocalVerInfo.resVer.channelId.ToString(), first[4]);
            // Field 7 is the per-record count: 1 here and 2 for the next record, after which the
            // stored counter reads 3 in ClientCountId and in the eventtime pref.
            Assert.Equal("1", first[7]);
            Assert.Equal(new[] { "1001", "1" }, first.Skip(8).Take(2));

            // Assert.Single checks that the 1014 upload holds only that record.
            string[] second = Assert.Single(Records(uploads[update])).TrimEnd('\n').Split(';');
            Assert.Equal("2", second[7]);
            // After the eight common fields, this record adds its code 1014, then 1.0.2 and 0.
            Assert.Equal(new[] { "1014", "1.0.2", "0" }, second.Skip(8));
            Assert.Equal(3, APP.GrowingManager.ClientCountId);
            // The counter is also kept in PlayerPrefs.json under ints.eventtime, so both places
            // must agree on 3.
            using (JsonDocument prefs = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"))))
            {
                Assert.Equal(3, prefs.RootElement.GetProperty("ints").GetProperty("eventtime").GetInt32());
            }

            // LogErrorCatch is hooked now: errors, exceptions and failed HTTP calls go out in the next uploads.
            Debug.LogError("broken");
            Debug.LogException(new InvalidOperationException("thrown"));
            APP.HttpClent.GetContentAsync(server.Url + "error_500");
            // later collects only records from uploads that arrive after the batches already
            // checked, and sent tests them for a substring.
            Func<List<string>> later = () => server.LogUploads.Skip(uploads.Count).SelectMany(Records).ToList();
            Func<string, bool> sent = text => later().Any(r => r.Contains(text));
            FramesUntil(() => sent(";1021;") && sent("Error：broken*") && sent("Exception：InvalidOperationException: thrown"));
            // The logged error and exception go out in records coded 9999, with the log type, a
            // full-width colon and the message; the 1021 record is the one awaited alongside them
            // for the failed error_500 request.
            Assert.Contains(later(), r => r.Contains(";9999;") && r.Contains("Error：broken*"));
            Assert.Contains(later(), r => r.Contains(";9999;") && r.Contains("Exception：InvalidOperationException: thrown"));
        }
    }

    [Fact]
    public void LogWriteerFromLuaWritesTheUnityLogAndBehaviourEntriesToFiles()
    {
        Game.Start();
        string marker = Guid.NewGuid().ToString("N");
        // The chunk writes a behaviour entry through Lua and returns the writer's logPath; the
        // random marker keeps this run's lines apart from content left in the same files by
        // earlier runs.
        string logPath = Game.Lua("local w = Singleton_LogWriteer.GetInstance() w:OnLogBehaviorLog('kick " + marker + "') return w.logPath");
        Debug.Log("plain " + marker);
        Debug.LogWarning("warned " + marker);

        // On the editor platform the log folder is a relative path under the working folder.
        Assert.Equal("Output/Log/", logPath);
        string[] files = Directory.GetFiles(logPath);
        // Behaviour entries and Unity log lines go to files with different name prefixes; Unity
        // lines are written as type, full-width colon and message, and the warning check does not
        // require a trailing newline.
        Assert.Contains(files, f => Path.GetFileName(f).StartsWith("行为日志") && File.ReadAllText(f).Contains("kick " + marker + "\n"));
        Assert.Contains(files, f => Path.GetFileName(f).StartsWith("普通日志") && File.ReadAllText(f).Contains("Log：plain " + marker + "\n"));
        Assert.Contains(files, f => Path.GetFileName(f).StartsWith("普通日志") && File.ReadAllText(f).Contains("Warning：warned " + marker));

        // A plain log file removed while the game runs is reported, and the report does not come back to the writer.
        string plain = files.First(f => Path.GetFileName(f).StartsWith("普通日志") && File.ReadAllText(f).Contains("Log：plain " + marker + "\n"));
        // Deleting the file and then logging makes the writer report the missing path; the empty
        // file is recreated so later writes and tests find it again.
        File.Delete(plain);
        Debug.Log("gone " + marker);
        File.Create(plain).Close();
        Assert.True(Game.Logged("not Exists File = " + plain));
    }

    [Fact]
    public void LogWriteerOnOtherPlatformsWritesUnderThePersistentDataFolder()
    {
        Game.Start();
        string persistent = Application.persistentDataPath;
        // A folder that outlives this player's, as the writer stays subscribed to the log.
        Application.persistentDataPath = Path.GetFullPath("Persistent");
        // Away from the editor platform the writer roots its folder at persistentDataPath, as the
        // expected path shows.
        Application.platform = RuntimePlatform.Android;
        try
        {
            string logPath = Game.Lua("return Singleton_LogWriteer.GetInstance().logPath");
            Assert.Equal(Application.persistentDataPath + "/Output/Log/", logPath);
            Assert.Contains(Directory.GetFiles(logPath), f => Path.GetFileName(f).StartsWith("行为日志"));
        }
        finally
        {
            // Both settings are process-wide, so they are put back even when an assert fails.
            Application.persistentDataPath = persistent;
            Application.platform = RuntimePlatform.WindowsEditor;
        }
    }

    [Fact]
    public void MiddleApiFromLuaReadsScriptsKeepsTheUdidAndReachesTheApp()
    {
        Game.Start();
        // One chunk gathers nine values joined by '|', so every API call is checked from a single
        // Lua round trip.
        string chunk = "local api = Singleton_MiddleApi.GetInstance() api:SetServerUdid('udid-42') " +
                       "return table.concat({ api:GetServerUdid(), tostring(api:hasScriptFile('main.lua')), tostring(api:hasScriptFile('none.lua')), " +
                       "#api:GetFileDataFromByte('main.lua'), api:getFileDataFromScript('game/log.lua'), api:GetDateTime('yyyy'), " +
                       "api:ConvertLongToDateTime(90061001, 'dd HH:mm:ss.fff'), math.floor(api:GetTime()), api:GetActiveCount() }, '|')";
        string[] parts = Game.Lua(chunk).Split('|');
        // Script names passed to the API are resolved against Logic/Luas in the asset folder.
        string luas = Path.Combine(Program.FindAssets(), "Logic", "Luas");

        Assert.Equal("udid-42", parts[0]);
        Assert.Equal(new[] { "true", "false" }, parts.Skip(1).Take(2));
        // GetFileDataFromByte hands Lua the raw bytes, so Lua's # length equals the file size.
        Assert.Equal(File.ReadAllBytes(Path.Combine(luas, "main.lua")).Length.ToString(), parts[3]);
        Assert.Equal(File.ReadAllText(Path.Combine(luas, "game", "log.lua")), parts[4]);
        Assert.Equal(DateTime.Now.Year.ToString(), parts[5]);
        // 90061001 ms is 1 day, 1 h, 1 min, 1 s and 1 ms after the Unix epoch, so day 02 at
        // 01:01:01.001 shows the conversion adds no time-zone offset.
        Assert.Equal("02 01:01:01.001", parts[6]);
        // GetTime returns Unix seconds; math.floor and a five-second window cover the time between
        // the call and the check.
        Assert.InRange(long.Parse(parts[7]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        Assert.Equal(APP.GrowingManager.GetActiveCount().ToString(), parts[8]);
        // On devices "../" is dropped, so the udid file lies under the hotfix folder.
        Assert.True(File.Exists(Path.Combine(PathHelper.AppHotfixResPath, "OutPut/Save/udid.json")));

        int start = LogCount();
        Game.Lua("Singleton_MiddleApi.GetInstance():SendActiveToLoadingGrowing() return ''");
        // SendActiveToLoadingGrowing logs a line with code 1002 followed by the active count read
        // earlier in the chunk.
        Assert.True(LoggedSince(start, "===AppActiveToLoading======;1002;" + parts[8] + ";"));

        try
        {
            // These calls change process state: a URL is recorded, a quit is requested and the
            // Unity logger is disabled, which is why finally turns the logger back on and clears
            // the quit flag.
            Game.Lua("local api = Singleton_MiddleApi.GetInstance() api:OpenUrl('https://example.org/page') api:GameOver() api:DisableDebug() return ''");
            Assert.Equal("https://example.org/page", Application.openedURLs.Last());
            Assert.True(PlayerLoop.quitRequested);
            Debug.Log("hidden " + start);
            // With the logger disabled, Debug.Log adds nothing to Game.Log.
            Assert.False(LoggedSince(start, "hidden " + start));
        }
        finally
        {
            Debug.unityLogger.logEnabled = true;
            PlayerLoop.quitRequested = false;
        }
    }

    [Fact]
    public void SavesAndScriptsFollowTheFlagsAndAMissingSaveReadsAsEmptyJson()
    {
        Game.Start();
        Flags flags = Flags.Save();
        // A unique folder under the player directory keeps editor-mode saves apart from earlier
        // runs.
        string folder = Path.Combine(Game.Player, "saves-" + Guid.NewGuid().ToString("N")) + "/";
        try
        {
            // With the editor and desktop flags off and async on, the save manager takes its
            // device path.
            Define.IsEditorMode = false;
            Define.IsWinPc = false;
            Define.IsAsync = true;
            // The first load of a missing file returns {}; the save through '../save/' is then
            // read back through 'save/', so both paths reach the same file here.
            string device = Game.Lua("local s = Singleton_GameSaveManager.GetInstance() " +
                                     "return table.concat({ s:LoadGame('save/', 'slot.json'), tostring(s:SaveGame('{\"lv\":3}', '../save/', 'slot.json')), s:LoadGame('save/', 'slot.json') }, '|')");
            Assert.Equal("{}|true|{\"lv\":3}", device);
            // The next start of the same player packs its files again and keeps the save.
            Program.Setup(Program.FindAssets(), Game.Player);
            Assert.Equal("{\"lv\":3}", Game.Lua("return Singleton_GameSaveManager.GetInstance():LoadGame('save/', 'slot.json')"));

            // In editor mode the given folder is used as is, and script text comes from
            // Application.dataPath.
            Define.IsEditorMode = true;
            GameSaveManager saves = Singleton<GameSaveManager>.GetInstance();
            Assert.Equal("{}", saves.LoadGame(folder, "slot.json"));
            Assert.True(saves.SaveGame("{\"lv\":4}", folder, "slot.json"));
            Assert.Equal("{\"lv\":4}", File.ReadAllText(Path.Combine(folder, "slot.json")));
            MiddleApi api = Singleton<MiddleApi>.GetInstance();
            Assert.Equal(File.ReadAllText(Path.Combine(Application.dataPath, "Logic", "Luas", "game", "log.lua")), api.getFileDataFromScript("game/log.lua"));
            Assert.False(api.hasScriptFile("none.lua"));

            // On the device path without async, SaveGame returns false and the file saved in
            // editor mode is not found, so LoadGame falls back to {}.
            Define.IsEditorMode = false;
            Define.IsAsync = false;
            Assert.False(saves.SaveGame("{\"lv\":5}", folder, "other.json"));
            Assert.Equal("{}", saves.LoadGame(folder, "slot.json"));
        }
        finally
        {
            flags.Restore();
        }
    }

    [Fact]
    public void DesktopBridgeFromLuaAnswersAdsAtOnceAndCopiesToTheClipboard()
    {
        Game.Start();
        Flags flags = Flags.Save();
        AppMidManager current = AppMidSwitch.Current;
        NetworkReachability reachability = Application.internetReachability;
        try
        {
            // Editor and Android set together still give the plain AppMidManager, as asserted
            // below, so ad calls answer in the same call.
            SetFlags(true, false, true, false);
            AppMidSwitch.Current = null;
            // Carrier data reachability makes Device_GetApnType return 11; NotReachable gives 10
            // further down.
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            int start = LogCount();
            string result = Game.Lua("local m = AppMidManager.Instance m:Device_SetChannelId(12) m:Ad_loadVideo('ad-1') " +
                                     "m:Ad_loadAndShowVideo(5, 1, 2, 'ad-1', '0') " +
                                     "return table.concat({ m:Device_GetChannelId(), m:Device_GetApnType(), m:Device_GetUDID(), " +
                                     "tostring(m:DeviceCopyString('copied text')) }, '|')");
            string[] parts = result.Split('|');

            Assert.IsType<AppMidManager>(AppMidSwitch.Current);
            Assert.Equal(new[] { "12", "11" }, parts.Take(2));
            // On the desktop the UDID is the physical address of one of the machine's network
            // adapters.
            Assert.Contains(parts[2], NetworkInterface.GetAllNetworkInterfaces().Select(a => a.GetPhysicalAddress().ToString()));
            Assert.Equal("true", parts[3]);
            // The ad callbacks are already logged when the chunk returns, and play_video passes
            // back the first argument, 5.
            Assert.True(LoggedSince(start, "[lua] callback_load_video"));
            Assert.True(LoggedSince(start, "[lua] callback_play_video 5"));

            // Pasting into a new TextEditor reads the clipboard back, proving DeviceCopyString put
            // the text there.
            TextEditor paste = new TextEditor();
            Assert.True(paste.Paste());
            Assert.Equal("copied text", paste.text);
            Application.internetReachability = NetworkReachability.NotReachable;
            Assert.Equal(10, AppMidSwitch.Current.Device_GetApnType());
        }
        finally
        {
            flags.Restore();
            AppMidSwitch.Current = current;
            Application.internetReachability = reachability;
        }
    }

    [Fact]
    public void AndroidBridgeFromLuaCallsTheJavaSideAndTheCallbackObjectForwardsToLua()
    {
        Game.Start();
        Flags flags = Flags.Save();
        AppMidManager current = AppMidSwitch.Current;
        try
        {
            // Android alone selects AppMidManagerSelvivia, whose calls go to the recorded Java
            // class.
            SetFlags(false, false, true, false);
            AppMidSwitch.Current = null;
            int start = LogCount();
            int calls = AndroidJavaClass.Calls.Count;
            // After the first setPlayAdState, play 7 is answered in Lua with no Java call; after
            // the second, play 8 goes to Java and gets no Lua callback.
            string result = Game.Lua("local m = AppMidManager.Instance m:setPlayAdState() m:Ad_loadAndShowVideo(7, 1, 2, 'ad', '0') " +
                                     "m:setPlayAdState() m:Ad_loadAndShowVideo(8, 1, 2, 'ad', '0') " +
                                     "return table.concat({ tostring(m:CashSelviviaBind(1, 100)), tostring(m:SelviviaShare('code')) }, '|')");

            Assert.IsType<AppMidManagerSelvivia>(AppMidSwitch.Current);
            // CashSelviviaBind and SelviviaShare return false to Lua while still making their Java
            // calls.
            Assert.Equal("false|false", result);
            Assert.True(LoggedSince(start, "[lua] callback_play_video 7"));
            Assert.False(LoggedSince(start, "[lua] callback_play_video 8"));
            // Exactly three Java calls are expected, in this order, with arguments joined by
            // commas.
            Assert.Equal(new[]
            {
                "com.jallelix.utils.JNI.ad_loadAndShowVideo(8,1,2,ad,0)",
                "com.jallelix.utils.JNI.cash_quttBind(1,100)",
                "com.jallelix.utils.JNI.selvivia_share_sdk(code)",
            }, AndroidCallsSince(calls));

            // Strings sent to the AppMidCallback object's methods reach the matching Lua
            // callbacks.
            GameObject callback = GameObject.Find("AppMidCallback");
            callback.SendMessage("Event_callBack", "event-1");
            callback.SendMessage("Video_callback", "video-1");
            Assert.True(LoggedSince(start, "[lua] callback_mobile_platforms_sdk_event_message event-1"));
            Assert.True(LoggedSince(start, "[lua] callback_video_sdk_event_message video-1"));
        }
        finally
        {
            flags.Restore();
            AppMidSwitch.Current = current;
        }
    }

    [Fact]
    public void PlatformFlagsChooseTheBridgeAndTheTestUdidIsMadeOnceAndKept()
    {
        Game.Start();
        Flags flags = Flags.Save();
        AppMidManager current = AppMidSwitch.Current;
        try
        {
            // WinPc takes precedence over Android: with both set, the plain class is chosen.
            SetFlags(false, true, true, false);
            AppMidSwitch.Current = null;
            Assert.IsType<AppMidManager>(AppMidManager.Instance);

            SetFlags(false, false, false, true);
            AppMidSwitch.Current = null;
            // On iOS the UDID lookup logs a javaClass error and returns an empty string, and the
            // channel id reads 0.
            Assert.IsType<AppMidManagerIos>(AppMidManager.Instance);
            int start = LogCount();
            Assert.Equal("", AppMidManager.Instance.Device_GetUDID());
            Assert.True(LoggedSince(start, "device_getUDID  javaClass error"));
            Assert.Equal(0, AppMidManager.Instance.Device_GetChannelId());

            SetFlags(false, false, false, false);
            AppMidSwitch.Current = null;
            // With no platform flag set, no instance is made.
            Assert.Null(AppMidManager.Instance);

            // Off the desktop the base class makes a test id once and keeps it in PlayerPrefs.
            string udid = new AppMidManager().Device_GetUDID();
            // The test id is mac_, seven letters from a to g, then the persistent path.
            Assert.Matches("^mac_[a-g]{7}" + System.Text.RegularExpressions.Regex.Escape(Application.persistentDataPath) + "$", udid);
            // A second instance returns the same id, read back from strings.DeviceTestUDID in
            // PlayerPrefs.json.
            Assert.Equal(udid, new AppMidManager().Device_GetUDID());
            using (JsonDocument prefs = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"))))
            {
                Assert.Equal(udid, prefs.RootElement.GetProperty("strings").GetProperty("DeviceTestUDID").GetString());
            }
        }
        finally
        {
            flags.Restore();
            AppMidSwitch.Current = current;
        }
    }
}
