/*
 * Times the config zip load: it stores the epoch time at Start, pumps GameLoop.onUpdate every
 * frame, and logs the elapsed milliseconds once ConfigManager reports done.
 */
using System;
using UnityEngine;

public class TestCase_Config : MonoBehaviour
{
    public bool isDone;
    public TimeSpan timeSpan;
    void Start()
    {
        isDone = false;
        timeSpan = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
        Singleton<ConfigManager>.GetInstance().StartLoadConfigZip();
    }

    // Update is called once per frame
    void Update()
    {
        if(GameLoop.onUpdate != null)
            GameLoop.onUpdate();
       
        // The local isDone flag makes the timing log appear only once.
        if(Singleton<ConfigManager>.GetInstance().isDone && !isDone)
        {
            Debug.Log(((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds-timeSpan.TotalMilliseconds) + "毫秒");
            isDone = true;
        }
    }
}
