/*
 * Collects client analytics records in memory and uploads them in batches over HTTP.
 * AddGrowingData builds each record as one semicolon-separated line: date, stored user id, device
 * id, channel, resource version and a persistent counter, then an event-specific tail. The public
 * event methods build that tail for activation, loading time, network error, hot update and client
 * error. Update, hooked in Init, sends the whole buffer as escaped JSON when the clock passes the
 * next check time or more than fifteen records wait. The buffer is then cleared whether or not the
 * send threw.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GrowingManager : Singleton<GrowingManager>
{
	public int ClientCountId
	{
		// Persisted in PlayerPrefs and saved on every write, starting from 1 when nothing is
		// stored.
		get { return PlayerPrefs.GetInt("eventtime",1); }
		set
		{
			PlayerPrefs.SetInt("eventtime",value);
			PlayerPrefs.Save();
		}
	}

	public string ClientUID
	{
		get { return PlayerPrefs.GetString("uid","0"); }
		set
		{
			PlayerPrefs.SetString("uid",value);
			PlayerPrefs.Save();
		}
	}
	
	private List<string> __GrowingDataList = new List<string>();
    private int __LastCheckTime;
    /// <summary>
    /// A flush happens when more than this many records wait, even before the check time.
    /// </summary>
    private int __MaxSingleCount = 15;
    /// <summary>
    /// Added to the clock reading after each flush to give the next check time, in whatever unit
    /// TimeHelper.ClientNow returns.
    /// </summary>
    private int __UpdateTime = 5;

    public override void Init()
    {
	    GameLoop.onUpdate += Update;
	    APP.LogErrorCatch.Init();
    }
    
    public void AddGrowingData(string content)
    {
	    var  dateYMD = TimeHelper.NowString("yyyy-MM-dd");
	    var  dateYMDHMS = TimeHelper.NowString("yyyy-MM-dd HH:mm:ss");
	    // Post-increment reads the counter and then stores it plus one, so on a fresh install the
	    // first record carries 1 and the stored value becomes 2.
	    int count = APP.GrowingManager.ClientCountId++;
	    var channel = APP.AppMidManager.Device_GetChannelId();
	    // A device channel id of 0 falls back to the channel in the local resource version.
	    if (channel == 0)
	    {
		    channel = APP.GlobalConfigComponent.LocalVerInfo.resVer.channelId;
	    }
	    // Eight fields, with the full timestamp written twice. Callers pass content that starts
	    // with its own semicolon, so it continues the same line.
	    var basedata = $"{dateYMD}" +
	                   $";{ClientUID}" +
	                   $";{APP.AppMidManager.Device_GetUDID()}" +
	                   $";{dateYMDHMS}" +
	                   $";{channel}" +
	                   $";{APP.GlobalConfigComponent.LocalVerInfo.resVer.name}.{APP.GlobalConfigComponent.LocalVerInfo.resVer.code}" +
	                   $";{dateYMDHMS}" +
	                   $";{count}";
	    __GrowingDataList.Add(basedata + content + "\n");
    }

    private void Update()
    {
	    var currenttime = TimeHelper.ClientNow();
	    int dataCount = __GrowingDataList.Count;
	    // __LastCheckTime starts at 0, so any positive clock reading passes the first check and
	    // waiting data is sent at once.
	    if (currenttime > __LastCheckTime || dataCount > __MaxSingleCount)
	    {
		    if (dataCount > 0)
		    {
			    try
			    {
				    string uuid = MiddleApi.GetInstance().InitAppMidManager().Device_GetUDID();
				    SendGrowingMessage(uuid, "client", DataToUrl());
				    __GrowingDataList.Clear();
				    __LastCheckTime = (int)currenttime + __UpdateTime;
			    }
			    catch (System.Exception)
			    {
				    // The buffer is also cleared and the timer reset on the exception path, so a
				    // send that throws is not retried.
				    __GrowingDataList.Clear();
				    __LastCheckTime = (int)currenttime + __UpdateTime;
			    }
		    }
	    }
    }

    public void SendGrowingMessage(string uuid, string tableName, string data_list)
    {
	    var url=
		        $"http://{APP.GlobalConfigComponent.ServerInfo.log_ip}/upload_log_interface?uuid={uuid}&table_name={tableName}&data={data_list}";
		        Debug.Log("==发送消息==url=="+url);
	    APP.HttpClent.GetCSharpContentAsync(url);
    }
    
    public string DataToUrl()
    {
	    var data = JsonHelper.ToJson(__GrowingDataList);
	    // The JSON array of record lines is percent-escaped so it can travel as the data query
	    // parameter that SendGrowingMessage builds.
	    return System.Uri.EscapeDataString(data).Replace(' ', '+');
    }

    public void AppActive()
    {
		var activeCount = GetActiveCount();
		activeCount++;
		SetActiveCount(activeCount);
	    // The first call stores the current time. Later calls read it back and write the same
	    // value, so it keeps the first activation time.
	    var firstTime = PlayerPrefs.GetString("firstStartTime",TimeHelper.NowString("yyyy-MM-dd HH:mm:ss"));
	    PlayerPrefs.SetString("firstStartTime",firstTime);

	    if (APP.AppMidManager.Device_GetIDFA() != null)
	    {
		    var idfa = APP.AppMidManager.Device_GetIDFA();
	    }
	    var activeData = $";1001" +
	                     $";{activeCount}" +
	                     $";{firstTime}" +
	                     $";{APP.AppMidManager.Device_GetApnType()}" +
	                     $";{APP.AppMidManager.Device_GetDeviceName()}";
	    AddGrowingData(activeData);
	    Debug.Log("===activeData======"+activeData);
        // Stores the activation moment that AppActiveToLoading subtracts to report loading cost.
        __APP_Active_Time = TimeHelper.NowSeconds();
    }

    private double __APP_Active_Time;
    public void AppActiveToLoading()
    {
		var activeCount = GetActiveCount();
	    // The elapsed value is formatted to two decimals, e.g. a difference of 3.456 gives "3.46".
	    var costTime = (TimeHelper.NowSeconds() - __APP_Active_Time).ToString("0.00");
	    var activeData = $";1002" +
	                     $";{activeCount}" +
	                     $";{costTime}";
	    AddGrowingData(activeData);
	    Debug.Log("===AppActiveToLoading======"+activeData);
    }
    
    public void NetworkError(string scene, string errorMsg)
    {
	    var activeData = $";1021" +
	                     $";{APP.AppMidManager.Device_GetApnType()}" +
	                     $";{scene}" +
	                     $";{errorMsg}";
	    AddGrowingData(activeData);
    }
    
    public void HotUpdate(string id,string upToVersion,string isNeedUpdate)
    {
	    var isNeeded = "";
	    // An empty flag adds no field at all, so the record then ends after the network type.
	    if (isNeedUpdate.Length != 0)
	    {
		     isNeeded = $";{isNeedUpdate}";
	    }
	    var updateData = $";{id}" +
	                     $";{upToVersion}" +
	                     $";{APP.AppMidManager.Device_GetApnType()}" +
	                     $"{isNeeded}";
	    AddGrowingData(updateData);
    }
    
    public void ClientError(string scene,string errorMsg)
    {
	    var errorData = $";9999" +
	                    $";{scene}"+
	                    $";{errorMsg}";
	    AddGrowingData(errorData);
    }

    public int GetActiveCount()
    {
	    return PlayerPrefs.GetInt("activeCount",0);
    }

    public void SetActiveCount(int count)
    {
	    PlayerPrefs.SetInt("activeCount",count);
    }
}
