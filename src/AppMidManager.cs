/*
 * Platform bridge whose Instance getter picks an implementation by Define flags: this base class
 * for the editor or Windows, AppMidManagerIos for iPhone, and AppMidManagerSelvivia on Android,
 * which also sets up the callback receiver. The base virtual methods supply desktop defaults:
 * fixed strings, true results, clipboard copies, and ad calls that fire their Lua callbacks at
 * once. The channel id is the only state the base keeps between calls.
 */
using UnityEngine;
using System;
using System.Net.NetworkInformation;

public class AppMidManager
{
    #region private
    /// <summary>
    /// Set only through Device_SetChannelId; it reads 0 until then.
    /// </summary>
    private int channelId;
    protected static AppMidManager s_Instance = null;
    /// <summary>
    /// 获取平台的Msg处理类
    /// </summary>
    public static AppMidManager Instance/* GetMessageSystem中间层 */
    {
        get
        {
            // Created on the first get. If no Define flag matches, s_Instance stays null and null
            // is returned, and every later get tries again.
            if (s_Instance == null)
            {
                if (Define.IsEditorMode || Define.IsWinPc)
                {
                    s_Instance = new AppMidManager();
                }
                else if (Define.IsIphone)
                {
                    s_Instance = new AppMidManagerIos();
                }
                else if (Define.IsAndroid)
                {
                    s_Instance = new AppMidManagerSelvivia();
                    // Android also needs the callback receiver object so that platform messages
                    // have somewhere to land.
                    AppMidCallback.Init();
                }
            }
            return s_Instance;
        }
    }
#endregion
    /// <summary>
    /// 获取设备的唯一激活aid
    /// </summary>
    /// <returns></returns>
    public virtual string Device_GetUUID()
    {
        return "";
    }

    public virtual int Device_GetApnType()
    {
        // Each reachability state maps to a fixed code (NotReachable 10, local area network 14,
        // carrier data 11), and any other value gives -11.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return 10;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return 14;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return 11;
        }
        return -11;
    }
    /// <summary>
    /// 获取机器型号
    /// </summary>
    /// <returns></returns>
    public virtual string Device_GetDeviceInfo()
    {
        return "PC|Mac|1080";
    }

    /// <summary>
    /// 获取设备名称
    /// </summary>
    /// <returns></returns>
    public virtual string Device_GetDeviceName()
    {
        return "pc";
    }

    public virtual string Device_GetUDID()
    {
        // On desktop, walks the adapters in enumeration order. An adapter described as "en0" wins
        // at once; otherwise the first adapter with a non-empty physical address string is taken,
        // and if there is none the result is "".
        if (Define.IsWinPc || Define.IsEditorMode)
        {
            string udid = "";
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) // multiple network interfaces...
            {
                if (adapter.Description == "en0")
                {
                    udid = adapter.GetPhysicalAddress().ToString();
                    break;
                }
                else
                {
                    udid = adapter.GetPhysicalAddress().ToString();
                    if (udid != "")
                        break;
                }
            }
            return udid;
        }

        // Elsewhere, a saved test UDID is returned when one exists, so the value stays stable
        // after the first call.
        string udidTest = Singleton<PlayerPrefsHelper>.GetInstance().GetDeviceTestUDID();
        if (udidTest != null && udidTest != "")
        {
            return Singleton<PlayerPrefsHelper>.GetInstance().GetDeviceTestUDID();
        }

        // Otherwise one is built: seven letters, each drawn from a–g (the int Range excludes 7, so
        // indices are 0..6), then persistentDataPath, with "mac_" prefixed. For example "mac_" +
        // "cagbfae" + path. It is saved so later calls take the branch above.
        char[] letters = { 'a', 'b', 'c', 'd', 'e', 'f', 'g' };
        System.Text.StringBuilder strUdid = new System.Text.StringBuilder(7);
        for (int i = 0; i < letters.Length; i++)
        {
            strUdid.Append(letters[UnityEngine.Random.Range(0, 7)]);
        }
        strUdid.Append(Application.persistentDataPath);
        strUdid.Insert(0, "mac_");

        Singleton<PlayerPrefsHelper>.GetInstance().SetDeviceTestUDID(strUdid.ToString());
        return strUdid.ToString();
    }

    public virtual string Device_GetIDFA()
    {
        return "";
    }

   

    public virtual void Device_SetChannelId(int value)
    {
        channelId = value;
    }

    public virtual int Device_GetChannelId()
    {
        return channelId;
    }

    public virtual string App_GetChannelNickname()
    {
        return "";
    }

    public virtual int Device_getOperator()
    {
        return 0;
    }

    public virtual void Ad_loadVideo(string adId)
    {
        // Loads nothing; it immediately fires the Lua load-video callback.
        APP.EventManager.CallLuaFunc(EventNames.CALLBACK_LOAD_VIDEO);
    }

    public virtual void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, string adId, string index)
    {
        // Fires the play-video callback with positionId only; the other arguments are not used.
        APP.EventManager.CallLuaFunc(EventNames.CALLBACK_PLAY_VIDEO, positionId);
    }


    public virtual string CallTest()
    {
        return "this is pc test";
    }

    public virtual bool OpenFeedBackPage()
    {
        return true;
    }

    public virtual int GetAuthWithdraw()
    {
        return 0;
    }

    public virtual bool ShareThirSDK(string title, string des, string iconUrl, string link, bool useSysShare)
    {
        return true;
    }

    public virtual bool CashSelviviaBind(int wdType, int amount)
    {
        return true;
    }


    public virtual void ReportInfo(string info, string openId, string timer)
    {

    }

    public virtual bool ShareImage2WX(string fileName, int type)
    {
        return true;
    }


    public virtual bool DeviceCallService()
    {
        return true;
    }

    public virtual bool DeviceCopyString(String str)
    {
        // Copies str to the system clipboard through a throwaway TextEditor: set text, focus,
        // Copy. It always returns true.
        TextEditor te = new TextEditor ();  
        te.text = str;   
        te.OnFocus();      
        te.Copy();
        return true;
    }

    /// <summary>
    /// 获取设备信息
    /// </summary>
    public virtual string CashSelviviaGetDeviceInfo()
    {
        // An empty JSON object stands in for device info on desktop.
        return "{}";
    }

    /// <summary>
    /// 微信登陆授权
    /// </summary>
    public virtual void AuthorizeLoginWithType(int type)
    {

    }

    public virtual bool SelviviaShare(string code)
    {
        // Sharing here only puts code on the clipboard, in the same way as DeviceCopyString.
        TextEditor te = new TextEditor();
        te.text = code;
        te.OnFocus();
        te.Copy();
        return true;
    }

    public virtual void LoadAndShowSplash(int sdkId, string adId)
    {
    }

    public virtual void setPlayAdState()
    {

    }

    public virtual void ReportGroupInfo(int id, string type)
    {
        Debug.Log(string.Format("----ReportGroupInfo------>id:{0},group_type:{1}", id, type));
    }



}
