/*
 * Loads configuration text into a two-level map from folder key to file name to file content, and
 * serves it by folder or by full path. On Windows PC builds StartLoadConfigZip reads the loose
 * files listed in a JSON index synchronously. Elsewhere it reads cfg.zip from the hotfix resource
 * folder, or downloads it, and unzips it into the same map. isDone turns true when data has been
 * read, so callers should poll it before calling GetConfigs or GetConfig.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

public class ConfigManager : Singleton<ConfigManager>
{
    private Dictionary<string, Dictionary<string, string>> configList = new Dictionary<string, Dictionary<string, string>>();
    private MemoryStream ConfigZip;
    public bool isDone;
    
    /// <summary>
    /// This is async void, so callers cannot await it and must watch isDone instead.
    /// </summary>
    public async void StartLoadConfigZip()
    {
        isDone = false;
        if (Define.IsWinPc)
        {
            LoadConfigString();
            isDone = true;
        }
        else
        {
            await LoadConfigZip();
        }
    }

    private void LoadConfigString()
    {
        // Editor mode reads from the Logic folder under the data path instead of the app resource
        // path. Both bases end in a separator, so the key and file name can be appended directly
        // below.
        string __Path = PathHelper.AppResPath + "/";
        if (Define.IsEditorMode)
        {
            __Path = Path.Combine(PathHelper.DataPath, "Logic/");
        }
        var __Text = File.ReadAllText(Path.Combine(__Path, "Config/file_list.json"));
        var __FileList = JsonHelper.FromJson<Dictionary<string, string[]>>(__Text);

        // A file is read from base + key + file name and stored under its file name only. With key
        // "Config/" and entry "a/b.json", base/Config/b.json is read into
        // configList["Config/"]["b.json"], so keys must end in a separator.
        foreach (var _file in __FileList)
        {
            foreach (var _child in _file.Value)
            {
                if (configList.ContainsKey(_file.Key))
                {
                    configList[_file.Key][Path.GetFileName(_child)] = File.ReadAllText(__Path + _file.Key + Path.GetFileName(_child));
                }
                else
                {
                    var _childList = new Dictionary<string, string>();
                    _childList.Add(Path.GetFileName(_child), File.ReadAllText(__Path + _file.Key + Path.GetFileName(_child)));
                    configList.Add(_file.Key, _childList);
                }
            }
        }
    }

    public async Task LoadConfigZip()
    {
        string path = Path.Combine(PathHelper.AppHotfixResPath, "cfg.zip");
        // A local copy in the hotfix folder wins, and the download below runs only when no local
        // file was found.
        if (File.Exists(path))
        {
            ConfigZip = new MemoryStream(File.ReadAllBytes(path));
            isDone = true;
            GetFileList();
        }
        if (ConfigZip == null)
        {
            using (var request = new UnityWebRequestAsync())
            {
                var error = await request.DownloadAsync(Path.Combine(PathHelper.AppResPath4Web, "cfg.zip"));
                // On a download error nothing is stored and isDone stays false.
                if (string.IsNullOrWhiteSpace(error))
                {
                    ConfigZip = new MemoryStream(request.Request.downloadHandler.data);
                    isDone = true;
                    GetFileList();
                }
            }
        }
    }

    private void GetFileList()
    {
        // Replaces the whole map with the unzip result and drops anything loaded earlier.
        configList = ZipUtility.UnzipConfigFile(ConfigZip, "file_list.json", "CONFIG_ZIP_PASSWORD");
    }

    public List<string> GetConfigs(string path)
    {
        // Returns the contents of one folder key without their names, or null when the key is
        // unknown.
        if (configList.ContainsKey(path))
        {
            var cfgList = new List<string>();
            foreach (var cfg in configList[path].Values)
            {
                cfgList.Add(cfg);
            }
            return cfgList;
        }

        return null;
    }

    public string GetConfig(string path)
    {
        // Splits the path by removing the file name, so "Config/b.json" gives key "Config/" and
        // name "b.json".
        var filePath = path.Replace(Path.GetFileName(path), "");
        if (configList.ContainsKey(filePath))
        {
            // Finds the matching key and then the entry with that file name, and returns null when
            // either is absent.
            foreach (var value in configList)
            {
                if (filePath == value.Key)
                {
                    foreach (var item in value.Value)
                    {
                        if (item.Key == Path.GetFileName(path))
                        {
                            return item.Value;
                        }
                    }
                }
            }
        }

        return null;
    }
}
