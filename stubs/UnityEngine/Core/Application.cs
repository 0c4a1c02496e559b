// Stand-in for UnityEngine's Application: paths, platform and log events, with public setters for the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20,
        PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32, Lumin = 33, Stadia = 34, CloudRendering = 35,
        GameCoreXboxSeries = 36, GameCoreXboxOne = 37, PS5 = 38, EmbeddedLinuxArm64 = 39, EmbeddedLinuxArm32 = 40,
        EmbeddedLinuxX64 = 41, EmbeddedLinuxX86 = 42, LinuxServer = 43, WindowsServer = 44, OSXServer = 45
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string s_DataPath;
        static string s_StreamingAssetsPath;
        static string s_PersistentDataPath;
        internal static bool s_IsFocused = true;

        public static event LogCallback logMessageReceived;

        public static string dataPath
        {
            // When unset, this defaults to an Assets folder under the working directory, while a
            // Unity player points into its build's data folder.
            get => s_DataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
            set => s_DataPath = value;
        }
        public static string streamingAssetsPath
        {
            get => s_StreamingAssetsPath ?? (dataPath + "/StreamingAssets");
            set => s_StreamingAssetsPath = value;
        }
        public static string persistentDataPath
        {
            // When unset, this defaults to a Persistent folder under the working directory, while
            // Unity uses a per-user folder named after the company and product.
            get => s_PersistentDataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Persistent").Replace('\\', '/');
            set => s_PersistentDataPath = value;
        }

        public static string productName { get; set; } = "Game";
        public static string unityVersion { get; set; } = "2021.3.0f1";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isFocused => s_IsFocused;
        /// <summary>
        /// Here this is derived from the settable platform value, while Unity reports whether the
        /// code is running inside the Editor.
        /// </summary>
        public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;

        // URLs passed to OpenURL, in order (no browser opens).
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            lock (openedURLs) openedURLs.Add(url);
        }

        // Asks the host to stop the frame loop (PlayerLoop.quitRequested).
        public static void Quit() => PlayerLoop.quitRequested = true;


        static readonly object s_LogLock = new object();

        // Raised on the logging thread, one message at a time.
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            lock (s_LogLock) logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class SystemInfo
    {
        public static string graphicsDeviceName { get; set; } = "Null Device";
        public static string graphicsDeviceVendor { get; set; } = "None";
        public static string graphicsDeviceVersion { get; set; } = "NULL 1.0";
        public static int graphicsMemorySize { get; set; } = 0;
        public static string operatingSystem { get; set; } = Environment.OSVersion.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType { get; set; } = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }
}
