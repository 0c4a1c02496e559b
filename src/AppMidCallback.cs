/*
 * Gives platform callbacks a single persistent receiver: a GameObject named "AppMidCallback" that
 * is created once under a lock. It forwards event and video messages unchanged to Lua and only
 * logs ad messages.
 */
using UnityEngine;

public class AppMidCallback : MonoBehaviour
{
    static private object _lock = new object();
    static private AppMidCallback _instance;

    static public AppMidCallback Init()
    {
        lock (_lock)
        {
            if(_instance == null)
            {
                Debug.Log("------> debug app callback init ");
                GameObject obj = GameObject.Find("AppMidCallback");
                if (obj == null)
                {
                    obj = new GameObject("AppMidCallback");
                    _instance = obj.AddComponent<AppMidCallback>();
                    // DontDestroyOnLoad keeps the receiver alive across scene loads, so later
                    // callbacks still have a target.
                    GameObject.DontDestroyOnLoad(_instance);
                }
                else
                {
                    _instance = obj.GetComponent<AppMidCallback>();
                }
            }

            return _instance;
        }
    }

    public void Ad_Callback(string msg)
    {
        Debug.Log("AdUtil Ad_Callback" + msg);
    }

    public void Event_callBack(string msg)
    {
        Debug.Log("====Event_callBack==="+msg);
        // Passes msg through unchanged; the Lua function name equals
        // EventNames.CALLBACK_MOBILE_PLATFORMS_SDK_EVENT_MESSAGE.
        APP.EventManager.CallLuaFunc("callback_mobile_platforms_sdk_event_message", msg);
    }

    public void Video_callback(string msg)
    {
        Debug.Log("====Video_callback==="+msg);
        // The Lua function name equals EventNames.CALLBACK_VIDEO_SDK_EVENT_MASSAGE.
        APP.EventManager.CallLuaFunc("callback_video_sdk_event_message", msg);
    }
}
