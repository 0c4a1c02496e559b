/*
 * Loads startup configuration text from a Resources prefab named "KV", with a Windows-only hotfix
 * file that can override the global proto, and exposes it through a shared instance. GlobalProto
 * and LocalVerInfo are parsed from JSON through JsonHelper. LocalVerInfo is cached on first read
 * and passes its channel id to APP.AppMidManager. The constructor builds a lookup set of core Lua
 * paths, and server data is stored through setters for other code to read. The file also holds
 * JSON-shaped types for the server response and a certificate handler for Unity web requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

[System.Serializable]
public class ToluaCoreLuaFile
{
    public List<string> ToluaCorePath { get; set; }
}

[System.Serializable]
public class GlobalProto
{
    public string ConfigKey;
    public string Address;
}

//服务器返回的serverdata_dict
[System.Serializable]
public class ServerInfo
{
    /// <summary>
    /// Holds the server's data_dict as raw text rather than as a parsed object.
    /// </summary>
    public string data_dict;
}

//服务器返回的serverinfo字段的data_dict
[System.Serializable]
public class ServerDataDict
{
    public string gate_ip;
    public string log_ip;
    public string res_ip;
    public int is_house;
    public int ani_addiction;
    public string download_url;
    public HostInfoConfig hot_update;
    public List<HostInfoConfig> hot_update_version;
}

//服务器返回的hot_update_version字段
public class Zips
{
    public int name;
    public long size;
}
public class HostInfoConfig
{
    public string name;
    public int code;
    public List<Zips> zips;
}

public class ResVer
{
    public string name;
    public int code;
    public int channelId;
}

public class LocalVerInfo
{
    public ResVer resVer;
    
    public LocalVerInfo()
    {
        resVer = new ResVer
        {
            name = "",
            code = 0,
        };
    }
}

public class GlobalConfigComponent
{
    /// <summary>
    /// Starts with an instance whose constructor also assigns Instance, so any later construction
    /// replaces the shared instance and rereads the core Lua list.
    /// </summary>
    public static GlobalConfigComponent Instance { get; private set; } = new GlobalConfigComponent();
    private LocalVerInfo _localVerInfo;
    private GlobalProto _globalProto;
    /// <summary>
    /// Parsed anew on every read until one is set, so reads pick up a changed hotfix file.
    /// </summary>
    public GlobalProto GlobalProto
    {
        get
        {
            
            return _globalProto ?? JsonHelper.FromJson<GlobalProto>(GetGlobal());
        }
        set
        {
            _globalProto = value;
        }
    }

    
    public LocalVerInfo LocalVerInfo
    {
        get
        {
            // The first read parses the bundled Version text, caches it and passes the channel id
            // to APP.AppMidManager; later reads return the cache without repeating that call. A
            // value assigned through the setter never triggers the channel id call.
            if (_localVerInfo == null)
            {
                var info = JsonHelper.FromJson<LocalVerInfo>(GetLocalDevInfoConfig());
                _localVerInfo = info;
                APP.AppMidManager.Device_SetChannelId(info.resVer.channelId);
                return info;
            }
            else
            {
                return _localVerInfo;
            }
        }
        set
        {
            _localVerInfo = value;
        }
    }
    
    public Dictionary<string, int> ToluaCoreLuaFile = new Dictionary<string, int>();
    
    public GlobalConfigComponent()
    {
        Instance = this;
        InitToluaCorePath();
    }

    public static string GetGlobal()
    {
        string text;
        try
        {

            // Only on Windows PC can a GlobalProto.txt in the hotfix folder take precedence; on
            // other platforms, or when that file is absent, the copy inside the KV prefab is used.
            if (Define.IsWinPc)
            {
                string filepath = Path.Combine(PathHelper.AppHotfixResPath, "GlobalProto.txt");
                if (File.Exists(filepath))
                {
                    text = File.ReadAllText(filepath);
                    return text;
                }
            }
            
            text = GameObjectHelper.GetTextAsset((GameObject)Resources.Load("KV"), "GlobalProto").text;
        }
        catch (Exception e)
        {
            // Any exception thrown while reading is rethrown wrapped, with the original kept as
            // the inner exception.
            throw new Exception("load global config file fail", e);
        }
        

        return text;
    }

    public static string GetLocalDevInfoConfig()
    {
        string text;
        try
        {
            text = GameObjectHelper.GetTextAsset((GameObject)Resources.Load("KV"), "Version").text;
        }
        catch (Exception e)
        {
            throw new Exception("load devinfo config file fail", e);
        }


        return text;
    }
    
    private string GetToLuaCoreLuaFile()
    {
        string text;
        try
        {
            text = GameObjectHelper.GetTextAsset((GameObject)Resources.Load("KV"), "ToluaCoreLuaFile").text;
        }
        catch (Exception e)
        {
            // This message is the same as GetLocalDevInfoConfig's, so only the inner exception
            // tells the two failures apart.
            throw new Exception("load devinfo config file fail", e);
        }


        return text;
    }

    private void InitToluaCorePath()
    {
        ToluaCoreLuaFile toluaCoreLuaFile;
        toluaCoreLuaFile = JsonHelper.FromJson<ToluaCoreLuaFile>(GetToLuaCoreLuaFile());
        // Cleared first so a rerun keeps no stale paths. The value 1 only marks presence, and a
        // path listed twice is added once.
        ToluaCoreLuaFile.Clear();
        foreach (string path in toluaCoreLuaFile.ToluaCorePath)
        {
            if (!ToluaCoreLuaFile.ContainsKey(path))
            {
                ToluaCoreLuaFile.Add(path, 1);
            }
        }
    }
    
    //由app_mid_manager设置服务器信息
    public ServerDataDict ServerInfo { get; private set; }

    /// <summary>
    /// Returns null until SetServerInfo has been called.
    /// </summary>
    public ServerDataDict GetServerInfo()
    {
        return ServerInfo;
    }

    public void SetServerInfo(ServerDataDict data)
    {
        this.ServerInfo = data;
    }
    
    /// <summary>
    /// Raw server text kept separately from the parsed ServerInfo; neither setter updates the
    /// other.
    /// </summary>
    public string ServerInfoStr { get; private set; }

    public void SetServerInfoStr(string data)
    {
        ServerInfoStr = data;
    }
}

/// <summary>
/// Certificate handler for Unity web requests that accepts a certificate only when
/// X509Certificate2.Verify returns true; any exception while parsing or verifying rejects it.
/// </summary>
public class AcceptAllCertificate: UnityEngine.Networking.CertificateHandler

{
    protected override bool ValidateCertificate(byte[] certificateData)
    {
        try
        {
            X509Certificate2 certificate = new X509Certificate2(certificateData);
            return certificate.Verify();
        }
        catch (Exception)
        {
            return false;
        }
    }
}
