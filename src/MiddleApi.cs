/*
 * Singleton facade that puts script loading, time helpers, a stored server udid and a few app
 * calls behind one object. In editor mode, script text comes from files under PathHelper.DataPath;
 * otherwise it comes from the luas_lua.ab bundle, which each bundle path loads before it reads an
 * asset. The udid is kept as JSON in udid.json under ../OutPut/Save/ through GameSaveManager,
 * written by SetServerUdid and read back by GetServerUdid.
 */
using System;
using System.IO;
using UnityEngine;

public class MiddleApi : Singleton<MiddleApi>
{
    public AppMidManager InitAppMidManager()
    {
        return AppMidManager.Instance;
    }
    public string getFileDataFromScript(string luaName)
    {
        if (Define.IsEditorMode)
        {
            string relatpath = "/Logic/Luas/";

            return (File.ReadAllText(PathHelper.DataPath + relatpath + luaName));
        }
        else
        {
            APP.ABResources.LoadBundle("luas_lua.ab");
            var obj = APP.ABResources.GetAsset("luas_lua.ab", luaName);
            if (obj != null && obj is TextAsset)
            {
                return ((TextAsset)obj).text;
            }
        }
        return null;
    }

    /// <summary>
    /// Always reads from the bundle, even in editor mode, and returns the TextAsset's raw bytes, or
    /// null when the asset is missing or is of another type.
    /// </summary>
    public byte[] GetFileDataFromByte(string luaName)
    {
        APP.ABResources.LoadBundle("luas_lua.ab");
        var obj = APP.ABResources.GetAsset("luas_lua.ab", luaName);
        if (obj != null && obj is TextAsset)
        {
            return ((TextAsset)obj).bytes;
        }
        return null;
    }

    //判断是否存在这个lua文件
    public bool hasScriptFile(String luaName) {
        // In editor mode the answer is true whenever the file can be read at all, while an
        // exception such as a missing file yields false.
        if (Define.IsEditorMode)
        {
            try {
                string relatpath = "/Logic/Luas/";
                string result = (File.ReadAllText(PathHelper.DataPath + relatpath + luaName));

                if (result != null || result != "")
                {
                    return true;
                }
            }
            catch (System.Exception) {
                return false;    
            }
        }
        else
        {
            APP.ABResources.LoadBundle("luas_lua.ab");
            try {
                var obj = APP.ABResources.GetAsset("luas_lua.ab", luaName);
                if (obj != null && obj is TextAsset)
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        return false;
    }

    public double GetTime()
    {
        return TimeHelper.NowSeconds();
    }

    public string GetDateTime(string format)
    {
        return TimeHelper.NowString(format);
    }

    public void DisableDebug() {
        // Turns off the whole Unity logger, so later Debug.Log calls, including those in this
        // class, print nothing.
        UnityEngine.Debug.unityLogger.logEnabled = false;
    }

    public string ConvertLongToDateTime(long timeStamp, string format = "")
    {
        return TimeHelper.ConvertLongToDateTime(timeStamp, format);
    }

    public void GameOver() {
        Debug.Log("[debug] GAMEOVER");
        Application.Quit();
    }

    public string GetServerUdid() {
        var content = GameSaveManager.GetInstance().LoadGame("../OutPut/Save/", "udid.json");
        Debug.Log("-----> get udid:"+content);
        UdidStruct td = JsonUtility.FromJson<UdidStruct>(content);
        // A null parse result is replaced by a new UdidStruct, so the method returns that object's
        // id instead of throwing.
        if (td == null) td = new UdidStruct() ;
        return td.id;
    }

    public void SetServerUdid(string udid) {
        Debug.Log("-----> set udid:"+udid);
        UdidStruct d = new UdidStruct();
        d.id = udid;
        string json = JsonUtility.ToJson(d);
        GameSaveManager.GetInstance().SaveGame(json, "../OutPut/Save/", "udid.json");
    }
    
    public void SendActiveToLoadingGrowing(){
        GrowingManager.GetInstance().AppActiveToLoading();
    }

    public int GetActiveCount(){
        return APP.GrowingManager.GetActiveCount();
    }

    public void OpenUrl(string url){
        Application.OpenURL(url);
    }

}
