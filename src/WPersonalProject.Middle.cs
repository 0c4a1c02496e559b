/*
 * Platform bridges that subclass AppMidManager and forward device, channel, ad and sharing
 * requests to native code. Three Android variants each hold one AndroidJavaClass and call its
 * static methods by string name, so every name and argument order here must match the Java side.
 * The first two variants override the same methods and bind different Java class names. The iOS
 * variant binds one exported native function through DllImport. The last Android variant adds a
 * test-ad switch that answers video requests through a Lua callback instead of Java, plus extra
 * calls for sharing, cash binding and reporting.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

//安卓接口定义
public class AppMidManagerAndroidForTopOn : AppMidManager
{
    /// <summary>
    /// Created when the instance is constructed, and each method of this class reaches Java by
    /// calling static methods on this handle.
    /// </summary>
    private AndroidJavaClass mJavaClass = new AndroidJavaClass("com.jallelix.utils.JNI");
    public AppMidManagerAndroidForTopOn() { }

    /// <summary>
    /// Returns the Java result, or an empty string when the handle is null; the getters that follow
    /// use the same guard-then-log pattern, each with its own typed default.
    /// </summary>
    public override string Device_GetUDID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            uuid = mJavaClass.CallStatic<string>("device_getUDID");
            Debug.Log("===mJavaClass.CallStatic=udid==" + uuid);

        }
        else
        {
            Debug.Log("device_getUDID  mJavaClass error");
        }
        return uuid;
    }
    public override int Device_GetApnType()
    {
        // -1 is what callers receive when the handle is null, because the Java call is then
        // skipped.
        int networkInfo = -1;
        if (mJavaClass != null)
        {
            networkInfo = mJavaClass.CallStatic<int>("device_getApnType");
            Debug.Log("===mJavaClass.CallStatic=networkInfo==" + networkInfo);

        }
        else
        {
            Debug.Log("device_getApnType  mJavaClass error");
        }
        return networkInfo;
    }
    public override string Device_GetDeviceInfo()
    {
        string deviceInfo = "";
        if (mJavaClass != null)
        {
            deviceInfo = mJavaClass.CallStatic<string>("device_getDeviceInfo");
            Debug.Log("===mJavaClass.CallStatic=deviceInfo==" + deviceInfo);

        }
        else
        {
            Debug.Log("device_getDeviceInfo  mJavaClass error");
        }
        return deviceInfo;
    }
    public override string Device_GetDeviceName()
    {
        string deviceName = "";
        if (mJavaClass != null)
        {
            deviceName = mJavaClass.CallStatic<string>("device_getDeviceName");
            Debug.Log("===mJavaClass.CallStatic=deviceName==" + deviceName);

        }
        else
        {
            Debug.Log("device_getDeviceName  mJavaClass error");
        }
        return deviceName;
    }

    public override string Device_GetUUID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            // Unlike the other getters, this one passes an argument: the fixed string "shooter"
            // goes to device_getUUID.
            uuid = mJavaClass.CallStatic<string>("device_getUUID", "shooter");
            Debug.Log("===mJavaClass.CallStatic=uuid==" + uuid);
        }
        else
        {
            Debug.Log("device_getUUID  mJavaClass error");
        }

        return uuid;
    }

    public override string Device_GetIDFA()
    {
        string idfa = "";
        if (mJavaClass != null)
        {
            idfa = mJavaClass.CallStatic<string>("device_getIDFA");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + idfa);
        }
        else
        {
            Debug.Log("device_getIDFA  mJavaClass error");
        }
        // The Java result is normalised here so callers never receive null from this getter, while
        // the other string getters return whatever the call gives.
        if (idfa == null)
        {
            idfa = "";
        }

        return idfa;
    }
    public override string App_GetChannelNickname()
    {
        string ChannelNickname = "";
        if (mJavaClass != null)
        {
            // The channel nickname is returned as Java gives it, and is "" only when the handle is
            // null.
            ChannelNickname = mJavaClass.CallStatic<string>("app_getChannelNickname");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ChannelNickname);
        }
        else
        {
            Debug.Log("app_getChannelNickname  mJavaClass error");
        }


        return ChannelNickname;
    }
    /// <summary>
    /// Fire-and-forget: the int goes to device_setChannelId, and the method returns nothing and
    /// only logs the value it sent.
    /// </summary>
    public override void Device_SetChannelId(int value)
    {
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("device_setChannelId", value);
            Debug.Log("===mJavaClass.CallStatic=channelId==" + value);
        }
        else
        {
            Debug.Log("device_setChannelId  mJavaClass error");
        }
    }
    public override int Device_GetChannelId()
    {
        // 0 is returned when the handle is null, the same default Device_getOperator uses.
        int channelid = 0;
        if (mJavaClass != null)
        {
            channelid = mJavaClass.CallStatic<int>("device_getChannelId");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + channelid);
        }
        else
        {
            Debug.Log("device_getChannelId  mJavaClass error");
        }

        return channelid;
    }
    public override int Device_getOperator()
    {
        int operatorId = 0;
        if (mJavaClass != null)
        {
            operatorId = mJavaClass.CallStatic<int>("device_getOperator");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + operatorId);
        }
        else
        {
            Debug.Log("device_getOperator  mJavaClass error");
        }

        return operatorId;
    }
    public override void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, String adId, String index)
    {
        if (mJavaClass != null)
        {
            // positionId, taskId, sdkId and adId are sent in that order; index is accepted to
            // match the override signature but is not passed on in this class.
            mJavaClass.CallStatic("ad_loadAndShowVideo", positionId, taskId, sdkId, adId);
            Debug.Log("===mJavaClass.CallStatic=Ad_loadAndShowVideo==");
        }
        else
        {
            Debug.Log("Ad_loadAndShowVideo  mJavaClass error");
        }
    }
    public override String CallTest()
    {
        string retStr = "";
        if (mJavaClass != null)
        {
            // Makes a round trip through call_test and returns the Java string, or "" when the
            // handle is null.
            retStr = mJavaClass.CallStatic<string>("call_test");
            Debug.Log("===mJavaClass.call_test=udid==" + retStr);
        }
        else
        {
            Debug.Log("call_test  mJavaClass error");
        }
        return retStr;
    }
}
/// <summary>
/// Overrides the same methods as the class above but binds a different Java class name; the getters
/// keep the same defaults: "" for strings, -1 for APN type, and 0 for channel and operator.
/// </summary>
public class AppMidManagerAndroidForUnion : AppMidManager
{
    /// <summary>
    /// Bound when the instance is created, before the empty constructor body runs, and the string
    /// must name the Java class that exposes these static methods.
    /// </summary>
    private AndroidJavaClass mJavaClass = new AndroidJavaClass("com.unity3d.jallelix.utils.JNI");
    public AppMidManagerAndroidForUnion() { }

    public override string Device_GetUDID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            uuid = mJavaClass.CallStatic<string>("device_getUDID");
            Debug.Log("===mJavaClass.CallStatic=udid==" + uuid);

        }
        else
        {
            Debug.Log("device_getUDID  mJavaClass error");
        }
        return uuid;
    }
    public override int Device_GetApnType()
    {
        int networkInfo = -1;
        if (mJavaClass != null)
        {
            networkInfo = mJavaClass.CallStatic<int>("device_getApnType");
            Debug.Log("===mJavaClass.CallStatic=networkInfo==" + networkInfo);

        }
        else
        {
            Debug.Log("device_getApnType  mJavaClass error");
        }
        return networkInfo;
    }
    public override string Device_GetDeviceInfo()
    {
        string deviceInfo = "";
        if (mJavaClass != null)
        {
            deviceInfo = mJavaClass.CallStatic<string>("device_getDeviceInfo");
            Debug.Log("===mJavaClass.CallStatic=deviceInfo==" + deviceInfo);

        }
        else
        {
            Debug.Log("device_getDeviceInfo  mJavaClass error");
        }
        return deviceInfo;
    }
    public override string Device_GetDeviceName()
    {
        string deviceName = "";
        if (mJavaClass != null)
        {
            deviceName = mJavaClass.CallStatic<string>("device_getDeviceName");
            Debug.Log("===mJavaClass.CallStatic=deviceName==" + deviceName);

        }
        else
        {
            Debug.Log("device_getDeviceName  mJavaClass error");
        }
        return deviceName;
    }

    public override string Device_GetUUID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            // Sends the same fixed "shooter" argument as the other Android variants, so every
            // variant asks Java for the UUID the same way.
            uuid = mJavaClass.CallStatic<string>("device_getUUID", "shooter");
            Debug.Log("===mJavaClass.CallStatic=uuid==" + uuid);
        }
        else
        {
            Debug.Log("device_getUUID  mJavaClass error");
        }

        return uuid;
    }

    public override string Device_GetIDFA()
    {
        string idfa = "";
        if (mJavaClass != null)
        {
            idfa = mJavaClass.CallStatic<string>("device_getIDFA");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + idfa);
        }
        else
        {
            Debug.Log("device_getIDFA  mJavaClass error");
        }
        // Null from Java becomes "" here as well, so IDFA callers get a non-null string from
        // either variant.
        if (idfa == null)
        {
            idfa = "";
        }

        return idfa;
    }
    public override string App_GetChannelNickname()
    {
        string ChannelNickname = "";
        if (mJavaClass != null)
        {
            ChannelNickname = mJavaClass.CallStatic<string>("app_getChannelNickname");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ChannelNickname);
        }
        else
        {
            Debug.Log("app_getChannelNickname  mJavaClass error");
        }


        return ChannelNickname;
    }
    public override void Device_SetChannelId(int value)
    {
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("device_setChannelId", value);
            Debug.Log("===mJavaClass.CallStatic=channelId==" + value);
        }
        else
        {
            Debug.Log("device_setChannelId  mJavaClass error");
        }
    }
    public override int Device_GetChannelId()
    {
        int channelid = 0;
        if (mJavaClass != null)
        {
            channelid = mJavaClass.CallStatic<int>("device_getChannelId");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + channelid);
        }
        else
        {
            Debug.Log("device_getChannelId  mJavaClass error");
        }

        return channelid;
    }
    public override int Device_getOperator()
    {
        int operatorId = 0;
        if (mJavaClass != null)
        {
            operatorId = mJavaClass.CallStatic<int>("device_getOperator");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + operatorId);
        }
        else
        {
            Debug.Log("device_getOperator  mJavaClass error");
        }

        return operatorId;
    }
    public override void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, String adId, String index)
    {

    }
    public override String CallTest()
    {
        string retStr = "";
        if (mJavaClass != null)
        {
            retStr = mJavaClass.CallStatic<string>("call_test");
            Debug.Log("===mJavaClass.call_test=udid==" + retStr);
        }
        else
        {
            Debug.Log("call_test  mJavaClass error");
        }
        return retStr;
    }
}

//ios接口定义
public class AppMidManagerIos : AppMidManager
{
    /// <summary>
    /// Binds a C entry point named device_getUDID that is linked into the app itself
    /// ("__Internal"), and the marshaller turns the C string it returns into a managed string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint = "device_getUDID")]
    static extern string device_getUDID();

    /// <summary>
    /// The only override in this class, and it calls the native function directly with no handle to
    /// check first.
    /// </summary>
    public override string Device_GetUDID()
    {
        string uuid = "";

        uuid = device_getUDID();
        // An empty or null id is only logged, and the value is still returned as is, so callers
        // may receive null.
        if (uuid == "" || uuid == null)
        {
            Debug.Log("device_getUDID  javaClass error");
        }

        return uuid;
    }
}
//qtt的  安卓接口定义
public class AppMidManagerSelvivia : AppMidManager
{
    /// <summary>
    /// Test switch for video ads, read by Ad_loadAndShowVideo and flipped by setPlayAdState; it
    /// starts false, so real ads go through Java until toggled.
    /// </summary>
    public bool is_play_test_ad = false;
    /// <summary>
    /// Binds the same Java class name as AppMidManagerAndroidForTopOn, so both variants talk to one
    /// Java class.
    /// </summary>
    private AndroidJavaClass mJavaClass = new AndroidJavaClass("com.jallelix.utils.JNI");
    public AppMidManagerSelvivia() { }

    public override string Device_GetUDID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            uuid = mJavaClass.CallStatic<string>("device_getUDID");
            Debug.Log("===mJavaClass.CallStatic=udid==" + uuid);

        }
        else
        {
            Debug.Log("device_getUDID  mJavaClass error");
        }
        return uuid;
    }
    public override int Device_GetApnType()
    {
        int networkInfo = -1;
        if (mJavaClass != null)
        {
            networkInfo = mJavaClass.CallStatic<int>("device_getApnType");
            Debug.Log("===mJavaClass.CallStatic=networkInfo==" + networkInfo);

        }
        else
        {
            Debug.Log("device_getApnType  mJavaClass error");
        }
        return networkInfo;
    }
    public override string Device_GetDeviceInfo()
    {
        string deviceInfo = "";
        if (mJavaClass != null)
        {
            deviceInfo = mJavaClass.CallStatic<string>("device_getDeviceInfo");
            Debug.Log("===mJavaClass.CallStatic=deviceInfo==" + deviceInfo);

        }
        else
        {
            Debug.Log("device_getDeviceInfo  mJavaClass error");
        }
        return deviceInfo;
    }
    public override string Device_GetDeviceName()
    {
        string deviceName = "";
        if (mJavaClass != null)
        {
            deviceName = mJavaClass.CallStatic<string>("device_getDeviceName");
            Debug.Log("===mJavaClass.CallStatic=deviceName==" + deviceName);

        }
        else
        {
            Debug.Log("device_getDeviceName  mJavaClass error");
        }
        return deviceName;
    }

    public override string Device_GetUUID()
    {
        string uuid = "";
        if (mJavaClass != null)
        {
            uuid = mJavaClass.CallStatic<string>("device_getUUID", "shooter");
            Debug.Log("===mJavaClass.CallStatic=uuid==" + uuid);
        }
        else
        {
            Debug.Log("device_getUUID  mJavaClass error");
        }

        return uuid;
    }

    public override string Device_GetIDFA()
    {
        string idfa = "";
        if (mJavaClass != null)
        {
            idfa = mJavaClass.CallStatic<string>("device_getIDFA");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + idfa);
        }
        else
        {
            Debug.Log("device_getIDFA  mJavaClass error");
        }
        if (idfa == null)
        {
            idfa = "";
        }

        return idfa;
    }
    public override string App_GetChannelNickname()
    {
        string ChannelNickname = "";
        if (mJavaClass != null)
        {
            ChannelNickname = mJavaClass.CallStatic<string>("app_getChannelNickname");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + ChannelNickname);
        }
        else
        {
            Debug.Log("app_getChannelNickname  mJavaClass error");
        }


        return ChannelNickname;
    }
    public override void Device_SetChannelId(int value)
    {
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("device_setChannelId", value);
            Debug.Log("===mJavaClass.CallStatic=channelId==" + value);
        }
        else
        {
            Debug.Log("device_setChannelId  mJavaClass error");
        }
    }
    public override int Device_GetChannelId()
    {
        int channelid = 0;
        if (mJavaClass != null)
        {
            channelid = mJavaClass.CallStatic<int>("device_getChannelId");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + channelid);
        }
        else
        {
            Debug.Log("device_getChannelId  mJavaClass error");
        }

        return channelid;
    }
    public override int Device_getOperator()
    {
        int operatorId = 0;
        if (mJavaClass != null)
        {
            operatorId = mJavaClass.CallStatic<int>("device_getOperator");
            Debug.Log("===mJavaClass.CallStatic=idfa==" + operatorId);
        }
        else
        {
            Debug.Log("device_getOperator  mJavaClass error");
        }

        return operatorId;
    }
    public override void Ad_loadAndShowVideo(int positionId, int taskId, int sdkId, String adId, String index)
    {
        // The test flag is checked first: when it is true, positionId goes straight to the Lua
        // function callback_play_video through APP.EventManager.CallLuaFunc, and nothing reaches
        // Java.
        if (is_play_test_ad)
        {
            APP.EventManager.CallLuaFunc("callback_play_video", positionId);
            return;
        }
        if (mJavaClass != null)
        {
            // Here index is forwarded as a fifth argument after adId, so the Java static must
            // accept five parameters in this order.
            mJavaClass.CallStatic("ad_loadAndShowVideo", positionId, taskId, sdkId, adId, index);
            Debug.Log("===mJavaClass.CallStatic=Ad_loadAndShowVideo==");
        }
        else
        {
            Debug.Log("Ad_loadAndShowVideo  mJavaClass error");
        }
    }
    public override String CallTest()
    {
        string retStr = "";
        if (mJavaClass != null)
        {
            retStr = mJavaClass.CallStatic<string>("call_test");
            Debug.Log("===mJavaClass.call_test=udid==" + retStr);
        }
        else
        {
            Debug.Log("call_test  mJavaClass error");
        }
        return retStr;
    }

    /// <summary>
    /// Answers true without calling Java.
    /// </summary>
    public override bool OpenFeedBackPage()
    {
        return true;
    }

    /// <summary>
    /// Reports 0 without calling Java.
    /// </summary>
    public override int GetAuthWithdraw()
    {
        return 0;
    }

    /// <summary>
    /// useSysShare is sent as its ToString() text, so Java receives "True" or "False" rather than a
    /// boolean, and the bool Java returns is passed back.
    /// </summary>
    public override bool ShareThirSDK(string title, string des, string iconUrl, string link, bool useSysShare)
    {
        Debug.Log("=====> unity debug share to java " + title + des);
        return mJavaClass.CallStatic<bool>("share_thirdSdk", title, des, iconUrl, link, useSysShare.ToString());
    }

    /// <summary>
    /// wdType and amount are forwarded as ints to cash_quttBind, and its bool result is returned
    /// unchanged.
    /// </summary>
    public override bool CashSelviviaBind(int wdType, int amount)
    {
        Debug.Log("======> unity debug Bind");
        return mJavaClass.CallStatic<bool>("cash_quttBind", wdType, amount);
    }

    /// <summary>
    /// The three strings go to report_qutt_info in the order info, openId, timer, and nothing is
    /// returned.
    /// </summary>
    public override void ReportInfo(string info, string openId, string timer)
    {
        Debug.Log("======> unity debug ReportInfo");
        mJavaClass.CallStatic("report_qutt_info", info, openId, timer);
    }

    /// <summary>
    /// id goes as an int and type as a string to report_qutt_group_info.
    /// </summary>
    public override void ReportGroupInfo(int id, string type)
    {
        Debug.Log("======> unity debug ReportGroupInfo");
        mJavaClass.CallStatic("report_qutt_group_info", id, type);
    }
    
    /// <summary>
    /// Calls device_callService with the fixed arguments 1 and an empty string, and returns its
    /// bool.
    /// </summary>
    public override bool DeviceCallService()
    {
        Debug.Log("======> unity debug CallService");
        return mJavaClass.CallStatic<bool>("device_callService", 1, "");
    }

    /// <summary>
    /// Copies str through device_copyString and returns the Java bool result unchanged.
    /// </summary>
    public override bool DeviceCopyString(string str)
    {
        return mJavaClass.CallStatic<bool>("device_copyString", str);
    }

    /// <summary>
    /// Returns the Java string as is; unlike the guarded getters above, no default is substituted.
    /// </summary>
    public override string CashSelviviaGetDeviceInfo()
    {
        return (mJavaClass.CallStatic<string>("cash_quttGetDeviceInfo"));
    }

    /// <summary>
    /// The login type int goes to app_authorizeLoginWithType, and no result is returned here.
    /// </summary>
    public override void AuthorizeLoginWithType(int type)
    {
        mJavaClass.CallStatic("app_authorizeLoginWithType", type);
    }

    /// <summary>
    /// Forwards code to selvivia_share_sdk and returns the bool Java gives back.
    /// </summary>
    public override bool SelviviaShare(string code)
    {
        return mJavaClass.CallStatic<bool>("selvivia_share_sdk", code);
    }

    public override void LoadAndShowSplash(int sdkId, string adId)
    {
        mJavaClass.CallStatic("loadAndShowSplash", sdkId, adId);
    }

    /// <summary>
    /// Toggles is_play_test_ad, true becoming false and false becoming true, so each call switches
    /// test ads on or off.
    /// </summary>
    public override void setPlayAdState()
    {
        if (is_play_test_ad)
        {
            is_play_test_ad = false;
            return;
        }
        is_play_test_ad = true;
    }
}
