/*
 * Forwards every error, assert and exception that Unity logs to GrowingManager.ClientError, tagged
 * with the active scene name. Init must run for the hook to be installed.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
public class LogErrorCatch : Singleton<LogErrorCatch>
{
    public override void Init()
    {
        base.Init();
        Application.logMessageReceived += OnLogCallBack;
    }
    private void OnLogCallBack(string condition, string stackTrace, LogType type)
    {
        string s = string.Empty;
        if (type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
        {
            // When Unity supplies no stack trace, the current one is used instead.
            s = string.IsNullOrEmpty(stackTrace) ? string.Format("{0}：{1}*{2}*", type, condition, Environment.StackTrace) :
                string.Format("{0}：{1}*{2}", type, condition, stackTrace);
            // CRLF is replaced before a lone LF, so each line break becomes a single asterisk
            // rather than a stray carriage return plus one.
            APP.GrowingManager.ClientError(SceneManager.GetActiveScene().name, s.Replace("\r\n", "*").Replace("\n", "*").Replace("\t", " "));
        }
    }
}
