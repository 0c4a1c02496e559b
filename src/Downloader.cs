/*
 * Runs the startup screen. Start asks an HTTP endpoint for server info and stores it in the global
 * config. It then either runs a resource bundle update or, on Windows PC builds, goes straight to
 * loading the Init scene. Failures turn the single button into a retry or an external download
 * link; its click handlers are cleared before each new one is added. Update fires the shared
 * GameLoop.onUpdate tick and, while a download runs, redraws the rate, percent and byte counts.
 * The Init scene loads with activation held back until the bar animation reaches 100.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;
using UnityEngine.SceneManagement;

public class Downloader : MonoBehaviour
{
    private GComponent ui;

    private GTextField gText;
    private GProgressBar gProgress;
    private GButton gButton;

    private BundleDownloader bundleDownloader;

    private bool isDone = false;
    private float nextTime;
    private long lastAlreadyDownloadBytes;
    private long nowAlreadyDownloadBytes;

    private AsyncOperation op;
    
    void Awake()
    {
        APP.NetworkManager.CreateServer("Http");
    }

    void Start()
    {
        InitUI();
        GetService();
        APP.AppMidManager.ReportInfo("load_start", "", "");
    }

    private void InitUI()
    {
        UIConfig.defaultFont = "FZCuYuan-M03S";
        ui = gameObject.GetComponent<UIPanel>().ui;
        gText = ui.GetChild("title").asTextField;
        gButton = ui.GetChild("download_btn").asButton;
        gProgress = ui.GetChild("progress_bar").asProgress;
        gProgress.value = 0;
        gButton.visible = false;
    }

    private async void GetService()
    {
        // Clearing first matters because a retry click re-enters this method, and
        // GetServerInfoError would otherwise add a second GetService handler.
        gButton.onClick.Clear();
        gButton.visible = false;
        gText.text = "正在获取服务器地址";
        string adress = APP.GlobalConfigComponent.GlobalProto.Address;
        string configKey = APP.GlobalConfigComponent.GlobalProto.ConfigKey;
        string url = $"http://{adress}/query_login_server?config_key={configKey}";
        string msg = await APP.HttpClent.GetServerInfoAsync(url);
        // An HTML reply that mentions 500, or an empty reply, counts as failure and shows the
        // retry prompt.
        if ((msg.Contains("html") && msg.Contains("500")) || string.IsNullOrEmpty(msg))
        {
            GetServerInfoError();
            return;
        }
        // data_dict is itself a JSON string. It is stored raw and also parsed into ServerDataDict,
        // and any exception in either step falls back to the retry prompt.
        try
        {
            ServerInfo serverInfo = JsonHelper.FromJson<ServerInfo>(msg);
            APP.GlobalConfigComponent.SetServerInfoStr(serverInfo.data_dict);
            APP.GlobalConfigComponent.SetServerInfo(JsonHelper.FromJson<ServerDataDict>(serverInfo.data_dict));
        }
        catch (System.Exception)
        {
            GetServerInfoError();
            return;
        }
        APP.GrowingManager.Init();
        APP.GrowingManager.AppActive();
        if (!Define.IsWinPc)
        {
            InitDownLoad();
        }
        else
        {
            StartCoroutine("LoadInitScene");
        }
    }

    private void GetServerInfoError()
    {
        gText.text = "服务器地址获取失败，请重试";
        gButton.onClick.Add(GetService);
        gButton.visible = true;
        gButton.text = "重 试";
    }

    private void InitDownLoad()
    {
        bundleDownloader = new BundleDownloader();
        bundleDownloader.isStart = true;
        gText.text = "正在检查更新";
        StartDownLoad();
    }

    private async void StartDownLoad()
    {
        isDone = false;
        gButton.onClick.Clear();
        // True only when StartAsync succeeds and DownloadAsync then also succeeds.
        if (await DownloadBundle())
        {
            APP.GrowingManager.HotUpdate("1014", bundleDownloader.hostHotVer, "");
            bundleDownloader.SaveDownloadData();
            gText.text = "资源更新完成";
            gProgress.value = 100;
            StartCoroutine("LoadInitScene");
        }
        else
        {
            string url = APP.GlobalConfigComponent.ServerInfo.download_url;
            // An outdated build shows a link button only if download_url is non-empty. With any
            // other status, the button stays hidden, because DownloadBundle hid it.
            if (bundleDownloader.downloaderStatus == DownloaderStatus.NeedUpdate && url != null && url != "")
            {
                gButton.visible = true;
                gText.text = "版本过旧，请下载最新版本";
                gButton.text = "前往下载";
                gButton.onClick.Add(NeedUpdate);
            }
            else if (bundleDownloader.downloaderStatus == DownloaderStatus.NeedHotUpdate)
            {
                gButton.visible = true;
                gButton.onClick.Add(StartDownLoad);
                gButton.text = "重 试";
                gText.text = "资源下载失败，请检查网络是否正常";
                bundleDownloader.Dispose();
                Debug.LogError("资源下载失败，请检查资源服务器是否正常运行");
            }
        }
        // Set on both outcomes so that Update stops overwriting gText and the completion or
        // failure message stays on screen; the reset at the top re-enables progress display on
        // retry.
        isDone = true;
    }

    private async Task<bool> DownloadBundle()
    {
        gButton.visible = false;
        bool status = await bundleDownloader.StartAsync();
        if (status)
        {
            return await bundleDownloader.DownloadAsync();
        }
        else
        {
            return status;
        }
    }

    public void NeedUpdate()
    {
        Application.OpenURL(APP.GlobalConfigComponent.ServerInfo.download_url);
    }

    private void Update()
    {
        // CharacterCtrl instances subscribe to this tick, so their movement runs only while this
        // component's Update runs. The tick fires even before any downloader exists.
        GameLoop.onUpdate?.Invoke();
        if (bundleDownloader == null)
        {
            return;
        }
        // Progress shows only after the downloader clears isStart, which InitDownLoad sets, and
        // before isDone is set.
        if (bundleDownloader.isStart || isDone)
        {
            return;
        }
        if (Time.time > nextTime)
        {
            nextTime = Time.time + 1;
            // Once a second, the rate becomes the mean of the bytes gained in the last interval
            // and the previous rate. For example, with a previous rate of 2000 and a count rising
            // from 10000 to 14000: (4000+2000)/2 = 3000 per second.
            nowAlreadyDownloadBytes = (bundleDownloader.AlreadyDownloadBytes - lastAlreadyDownloadBytes + nowAlreadyDownloadBytes) / 2;
            lastAlreadyDownloadBytes = bundleDownloader.AlreadyDownloadBytes;
        }
        // Abs keeps the shown rate non-negative if AlreadyDownloadBytes drops between samples.
        gText.text = $"{BytesToString(Math.Abs(nowAlreadyDownloadBytes))}/s\n{bundleDownloader.Progress}%-{BytesToString(bundleDownloader.AlreadyDownloadBytes)}/{BytesToString(bundleDownloader.TotalSize)}";
        gProgress.value = bundleDownloader.Progress;
    }

    /// <summary>
    /// Divides by 1024 until the value is below 1024, then rounds to two decimals: 1536 gives
    /// 1.5KB, and 1048576 gives 1MB. Negative input stays in B.
    /// </summary>
    private string BytesToString(long longSize)
    {
        double size = longSize;
        var units = new[] { "B", "KB", "MB", "GB", "TB", "PB" };
        double mod = 1024.0;
        int i = 0;
        while (size >= mod)
        {
            size /= mod;
            i++;
        }
        return Math.Round(size, 2) + units[i];
    }

    /// <summary>
    /// While allowSceneActivation is false, Unity's load progress stops at 0.9, so the outer loop
    /// waits for that point. The display climbs in steps of 23 and can pass its target: a target of
    /// 50 shows 23, 46, 69. It then steps by 10 past 100, and only then is the scene allowed to
    /// activate.
    /// </summary>
    System.Collections.IEnumerator LoadInitScene()
    {
        gText.text = "更新完成，正在进入游戏";
        var displayProgress = 0;
        var toProgress = 0;
        op = SceneManager.LoadSceneAsync("Init");
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            while (displayProgress < toProgress)
            {
                displayProgress += 23;
                gProgress.value = displayProgress;
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            displayProgress += 10;
            gProgress.value = displayProgress;
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
    }
}
