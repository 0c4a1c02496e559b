/*
 * Writes and reads save strings as plain text files. The folder is under the data path on Windows
 * PC or in the editor; otherwise, when Define.IsAsync is set, it is under the hotfix resource path
 * with every "../" removed from the folder. Both methods catch and log every exception: SaveGame
 * then reports false and LoadGame returns an empty JSON object.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public class GameSaveManager : Singleton<GameSaveManager>
{
    //保存游戏
    public bool SaveGame(string str,string path,string saveName)
    {
        try
        {
            string appDataPath = null;
            if (Define.IsWinPc || Define.IsEditorMode)
            {
                appDataPath = Path.Combine(PathHelper.DataPath, path);
            }
            else if (Define.IsAsync)
            {
                // Removing "../" turns a folder such as "../Save" into "Save" under the hotfix
                // root.
                appDataPath = Path.Combine(PathHelper.AppHotfixResPath, path.Replace("../", ""));
            }

            // When neither platform flag matches, nothing is written and false is returned.
            if (appDataPath != null)
            {
                //创建文件夹
                if (!Directory.Exists(appDataPath))
                {
                    // The folder is created before writing, so a first save into a new folder
                    // works.
                    Directory.CreateDirectory(appDataPath);
                }
                var savePath = Path.Combine(appDataPath, saveName);
                File.WriteAllText(savePath, str); // 写入文件
                return true;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        return false;
    }

    //加载游戏数据 返回的 文件数据是不加密文件数据
    public string LoadGame(string path, string saveName)
    {
        try
        {
            string appDataPath = null;
            if (Define.IsWinPc || Define.IsEditorMode)
            {
                appDataPath = Path.Combine(PathHelper.DataPath, path);
            }
            else if (Define.IsAsync)
            {
                appDataPath = Path.Combine(PathHelper.AppHotfixResPath, path.Replace("../", ""));
            }

            var savePath = Path.Combine(appDataPath, saveName);//文件所在路径
            if (!File.Exists(savePath))
            {
                // A missing file yields "{}", so a save that was never written reads as an empty
                // JSON object.
                return "{}";
            }
            return File.ReadAllText(savePath);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        return "{}";
    }
}
