/*
 * The hot update runs in three steps, in order. StartAsync picks the local version, compares it
 * with the server's and fills downloadVersions and TotalSize. DownloadAsync fetches each listed
 * zip and unpacks it into the hotfix folder. SaveDownloadData writes HotVersion.json. The
 * downloaderStatus that StartAsync sets decides whether the later steps act, and Progress compares
 * the bytes DownloadFile writes against TotalSize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Compares the local resource version (KV Version, or the hotfix HotVersion.json) with the
/// server's hot_update. A newer code of the same name is a hot update: the zips of every newer
/// version in hot_update_version are downloaded from http://res_ip/{name}/{code}/{zip}.zip and
/// unpacked into the hotfix folder. A different name cannot be reached by hot update.
/// </summary>
public class BundleDownloader : IDisposable
{
    public bool isStart;
    public DownloaderStatus downloaderStatus;
    public string hostHotVer;

    public long TotalSize;
    public long AlreadyDownloadBytes;

    private LocalVerInfo localVerInfo;
    private HostInfoConfig hostVersion;
    private readonly List<HostInfoConfig> downloadVersions = new List<HostInfoConfig>();
    private HttpClient httpClient;

    public int Progress
    {
        get
        {
            if (TotalSize <= 0)
            {
                return 0;
            }
            // Example: 500 of 2000 bytes gives 25. Min caps the value at 100 when more bytes
            // arrive than the zips' declared sizes.
            return (int)Math.Min(100, Interlocked.Read(ref AlreadyDownloadBytes) * 100 / TotalSize);
        }
    }

    public async Task<bool> StartAsync()
    {
        downloaderStatus = DownloaderStatus.None;
        downloadVersions.Clear();
        TotalSize = 0;
        AlreadyDownloadBytes = 0;
        try
        {
            localVerInfo = await ReadLocalVerInfo();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            // A local version that cannot be read is reported as NeedHotUpdate with a false
            // result.
            downloaderStatus = DownloaderStatus.NeedHotUpdate;
            return false;
        }

        ServerDataDict serverInfo = APP.GlobalConfigComponent.ServerInfo;
        ResVer local = localVerInfo.resVer;
        hostVersion = serverInfo?.hot_update;
        if (hostVersion == null)
        {
            // With no hot_update on the server, the local version is shown and the status stays
            // None.
            hostHotVer = $"{local.name}.{local.code}";
            return true;
        }
        hostHotVer = $"{hostVersion.name}.{hostVersion.code}";
        if (hostVersion.name != local.name)
        {
            downloaderStatus = DownloaderStatus.NeedUpdate;
            return false;
        }
        // If the server's code is no newer than the local one, nothing is fetched and the status
        // stays None.
        if (hostVersion.code <= local.code)
        {
            return true;
        }

        downloaderStatus = DownloaderStatus.NeedHotUpdate;
        foreach (HostInfoConfig version in serverInfo.hot_update_version ?? new List<HostInfoConfig>())
        {
            // Versions newer than local, up to the server's, are kept. With local 3, server 5 and
            // listed codes 2, 4, 5 and 6, codes 4 and 5 are kept.
            if (version.name == local.name && version.code > local.code && version.code <= hostVersion.code)
            {
                downloadVersions.Add(version);
            }
        }
        if (!downloadVersions.Exists(v => v.code == hostVersion.code))
        {
            downloadVersions.Add(hostVersion);
        }
        // Ascending code order unpacks older patches first, so newer files overwrite them.
        downloadVersions.Sort((a, b) => a.code.CompareTo(b.code));
        foreach (HostInfoConfig version in downloadVersions)
        {
            foreach (Zips zip in version.zips ?? new List<Zips>())
            {
                TotalSize += zip.size;
            }
        }
        return true;
    }

    private static async Task<LocalVerInfo> ReadLocalVerInfo()
    {
        LocalVerInfo kv = APP.GlobalConfigComponent.LocalVerInfo;
        var path = Path.Combine(PathHelper.AppHotfixResPath, "HotVersion.json");
        if (File.Exists(path))
        {
            LocalVerInfo hot = JsonHelper.FromJson<LocalVerInfo>(await File.ReadAllTextAsync(path));
            // HotVersion.json wins only when its resVer.name is non-empty; otherwise the KV
            // version stands.
            if (!string.IsNullOrEmpty(hot.resVer.name))
            {
                return hot;
            }
        }
        return kv;
    }

    /// <summary>
    /// Downloads and unpacks the versions StartAsync found; true when all are in the hotfix
    /// folder. On failure downloaderStatus stays NeedHotUpdate.
    /// </summary>
    public async Task<bool> DownloadAsync()
    {
        isStart = false;
        // Any other status has nothing to download and counts as success.
        if (downloaderStatus != DownloaderStatus.NeedHotUpdate)
        {
            return true;
        }
        // The byte count is reset, but TotalSize from StartAsync is kept.
        AlreadyDownloadBytes = 0;
        string hotfixPath = PathHelper.AppHotfixResPath;
        try
        {
            Directory.CreateDirectory(hotfixPath);
            if (httpClient == null)
            {
                httpClient = new HttpClient();
            }
            foreach (HostInfoConfig version in downloadVersions)
            {
                foreach (Zips zip in version.zips ?? new List<Zips>())
                {
                    string url = $"http://{APP.GlobalConfigComponent.ServerInfo.res_ip}/{version.name}/{version.code}/{zip.name}.zip";
                    string zipPath = Path.Combine(hotfixPath, $"{version.name}_{version.code}_{zip.name}.zip");
                    try
                    {
                        await DownloadFile(url, zipPath);
                        if (!ZipUtility.UnzipFile(zipPath, hotfixPath, null, new ZipCallBack()))
                        {
                            throw new Exception($"unzip fail: {url}");
                        }
                    }
                    finally
                    {
                        // The zip is deleted whether unpacking succeeded or threw.
                        File.Delete(zipPath);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            return false;
        }
        return true;
    }

    private async Task DownloadFile(string url, string path)
    {
        // ResponseHeadersRead returns once the headers arrive, so the body streams to disk in 8 KB
        // chunks instead of being buffered whole.
        using (HttpResponseMessage response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
        {
            response.EnsureSuccessStatusCode();
            using (Stream input = await response.Content.ReadAsStreamAsync())
            using (FileStream output = File.Create(path))
            {
                byte[] buffer = new byte[8192];
                int count;
                while ((count = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await output.WriteAsync(buffer, 0, count);
                    // Interlocked.Add pairs with the Interlocked.Read in Progress.
                    Interlocked.Add(ref AlreadyDownloadBytes, count);
                }
            }
        }
    }

    /// <summary>
    /// Writes HotVersion.json with the version now in the hotfix folder, so APP.ClientVersion
    /// reads "name.code".
    /// </summary>
    public void SaveDownloadData()
    {
        ResVer local = localVerInfo.resVer;
        LocalVerInfo saved = new LocalVerInfo();
        saved.resVer = new ResVer { name = local.name, code = local.code, channelId = local.channelId };
        // Only a hot update moves the saved code to the server's code; otherwise the local version
        // is written back unchanged.
        if (downloaderStatus == DownloaderStatus.NeedHotUpdate)
        {
            saved.resVer.code = hostVersion.code;
        }
        Directory.CreateDirectory(PathHelper.AppHotfixResPath);
        File.WriteAllText(Path.Combine(PathHelper.AppHotfixResPath, "HotVersion.json"), JsonHelper.ToJson(saved));
    }

    public void Dispose()
    {
        if (httpClient != null)
        {
            httpClient.Dispose();
            httpClient = null;
        }
    }
}
