/*
 * Singleton that forwards config lookups by path to ConfigManager and returns one string or a
 * list. The ConfigManager instance is taken once, when the loader is created.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;
using System.Security.Cryptography;

public class GameLoader : Singleton<GameLoader>
{
    public ConfigManager ConfigManager = Singleton<ConfigManager>.GetInstance();

    /// 加载配置文件字段
    public string LoadFileString(string path) 
    {
        return ConfigManager.GetConfig(path);
    }
    public List<string> LoadFilesString(string path)
    {
        return ConfigManager.GetConfigs(path);
    }
}
