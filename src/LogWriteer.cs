/*
 * Writes Unity's log output and caller-supplied behavior entries to two text files named after the
 * start time. The constructor hooks Application.logMessageReceived and then creates both files, so
 * the messages logged during setup already land in the general log. OnLogCallBack appends each
 * Unity message to the general file, and OnLogBehaviorLog appends a given string to the behavior
 * file. Each write opens its file in append mode and closes it afterwards, so nothing stays open
 * between messages.
 */
using System.IO;
using UnityEngine;
using System;

public class LogWriteer : Singleton<LogWriteer>
{
    /// <summary>
    /// Log folder ending in a slash, chosen by GetLogPath.
    /// </summary>
    string m_logPath;
    /// <summary>
    /// Full path of the general log file, built in InitWriter.
    /// </summary>
    string usuallyLogPath;
    /// <summary>
    /// Full path of the behavior log file, built in InitWriter.
    /// </summary>
    string behaviorPath;
    string m_txt;

    public LogWriteer()
    {
        // Subscribed before the files exist; the first messages come from CreateLogFile itself,
        // after the general file has been created.
        Application.logMessageReceived += OnLogCallBack;

        DateTime t = System.DateTime.Now;
        // The name has one-second resolution and becomes the suffix of both file names.
        string logName = string.Format("{0}年{1}月{2}日{3}点{4}分{5}秒.txt", t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        InitWriter(logName);
    }

    void onLogCallBack(string condition, string stackTrace, LogType type)
    {
        string s = string.Empty;
        switch (type)
        {
            case LogType.Log:
                s = string.Format("{0}：{1}\n", type, condition);
                break;
            case LogType.Exception:
            case LogType.Assert:
            case LogType.Error:
            case LogType.Warning:
                if (string.IsNullOrEmpty(stackTrace))
                {
                    s = string.Format("{0}：{1}\n{2}", type, condition, Environment.StackTrace);
                }
                else
                {
                    s = string.Format("{0}：{1}\n{2}", type, condition, stackTrace);
                }
                break;
        }
        s += "\n";
        m_txt += s;
    }

    public void InitWriter(string logName)
    {
        // The Windows player and the editors log to Output/Log/ under the working folder; other
        // platforms to Output/Log/ under the persistent data folder.
        GetLogPath();
        // CreateLogFile also logs the system info, so the general log receives that block once for
        // each of the two files created.
        usuallyLogPath = Path.Combine(m_logPath, "普通日志" + logName);
        behaviorPath = Path.Combine(m_logPath, "行为日志" + logName);
        CreateLogFile(usuallyLogPath);
        CreateLogFile(behaviorPath);
    }

    void GetLogPath()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
                m_logPath = "Output/Log/";
                return;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                m_logPath = "Output/Log/";
                return;
            default:
                m_logPath = Application.persistentDataPath + "/Output/Log/";
                return;
        }
    }

    /// <summary>
    /// 创建日志文件
    /// </summary>
    void CreateLogFile(string logName)
    {
        // An existing file of the same name is deleted, so each file starts empty.
        if (File.Exists(logName))
        {
            File.Delete(logName);
        }

        // The folder must exist before File.Create, which throws when the directory is missing.
        if (!Directory.Exists(m_logPath))
        {
            Directory.CreateDirectory(m_logPath);
        }

        // Failures while creating the file are caught and reported as an error instead of escaping
        // to the constructor.
        try
        {
            File.Create(logName).Close();
            if (File.Exists(logName))
            {
                Debug.Log(string.Format("Create file = {0}", logName));
            }
            OutputSystemInfo();
        }
        catch (System.Exception ex)
        {
            Debug.LogError(string.Format("can't Create file = {0},\n{1}", logName, ex));
        }
    }
    /// <summary>
    /// 输出行为日志
    /// </summary>
    public void OnLogBehaviorLog(string str)
    {
        // Appends only when the behavior file exists; otherwise an error is logged, which the
        // general log then records.
        if (File.Exists(behaviorPath))
        {
            FileStream fs = File.Open(behaviorPath, FileMode.Append);
            using (StreamWriter wr = new StreamWriter(fs))
            {
                string s = string.Empty;
                // The text gets a newline and WriteLine adds another, so each entry is followed by
                // a blank line.
                s = string.Format("{0}\n", str);
                wr.WriteLine(s);
            }
            fs.Close();
        }
        else
        {
            Debug.LogError(string.Format("not Exists File = {0} ！", behaviorPath));
        }
    }
    /// <summary>
    /// 收集默认日志
    /// </summary>
    void OnLogCallBack(string condition, string stackTrace, LogType type)
    {
        if (File.Exists(usuallyLogPath))
        {
            FileStream fs = File.Open(usuallyLogPath, FileMode.Append);
            using (StreamWriter wr = new StreamWriter(fs))
            {
                string s = string.Empty;
                // Log messages are written as type：message; warnings, errors, asserts and
                // exceptions add a stack trace, taking the current one when Unity supplies none.
                switch (type)
                {
                    case LogType.Log:
                        s = string.Format("{0}：{1}\n", type, condition);
                        break;
                    case LogType.Exception:
                    case LogType.Assert:
                    case LogType.Error:
                    case LogType.Warning:
                        if (string.IsNullOrEmpty(stackTrace))
                        {
                            s = string.Format("{0}：{1}\n{2}\n", type, condition, Environment.StackTrace);
                        }
                        else
                        {
                            s = string.Format("{0}：{1}\n{2}", type, condition, stackTrace);
                        }
                        break;
                }
                wr.WriteLine(s);
            }
            fs.Close();
        }
        else
        {
            // Unsubscribed while this error is logged, so it does not come back to this handler.
            Application.logMessageReceived -= OnLogCallBack;
            Debug.LogError(string.Format("not Exists File = {0} ！", usuallyLogPath));
            Application.logMessageReceived += OnLogCallBack;
        }
    }

    void OutputSystemInfo()
    {
        string systemInfo = string.Format("日志记录开始时间: {0}, 版本: {1}.",
            System.DateTime.Now.ToString(), Application.unityVersion);

        string deviceInfo = SystemInfo.operatingSystem + " " + SystemInfo.processorType + " "
            + SystemInfo.processorCount + " 存储容量:" + SystemInfo.systemMemorySize +
            " 图形设备: " + SystemInfo.graphicsDeviceName + " 供应商: " + SystemInfo.graphicsDeviceVendor +
            " 存储容量: " + SystemInfo.graphicsMemorySize + " " + SystemInfo.graphicsDeviceVersion;

        // Sent through Debug.Log rather than written directly, so it reaches the general file by
        // way of OnLogCallBack.
        Debug.Log(string.Format("{0}\n{1}", systemInfo, deviceInfo));
    }

    /// <summary>
    /// Returns the folder set during construction.
    /// </summary>
    public string logPath => m_logPath;

    private void Print(string pathName, string content)
    {
        string path = Path.Combine(m_logPath, pathName);
        CreateLogFile(path);
        if (File.Exists(path))
        {
            FileStream fs = File.Open(path, FileMode.Append);

            using (StreamWriter wr = new StreamWriter(fs))
            {
                wr.WriteLine(content);
            }
            fs.Close();
        }
        else
        {
            Debug.LogError(string.Format("not Exists File = {0} ！", path));
        }
    }
}
