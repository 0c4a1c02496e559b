/*
 * Gives static access to the game's managers, mostly by forwarding each property to its
 * Singleton<T>.GetInstance(), so callers reach them through APP instead of holding references. Two
 * properties do more. The HTTP client is taken from NetworkManager, or created there when it has
 * none. ClientVersion reads the hot-update version file on each access. LuaState is a plain
 * settable slot that holds null until something assigns it.
 */
using System.IO;
using LuaInterface;
public static class APP
{
    public static bool GameInit;
    public static HttpClents HttpClent
    {
        get
        {
            // Reuses the client NetworkManager already holds; only when that lookup gives null is
            // one created, with both arguments null.
            var http = NetworkManager.GetHttp();
            if (http == null)
                http = NetworkManager.CreateHttp(null, null);
            return http;
        }
    }



    public static NetworkManager NetworkManager
    {
        get { return Singleton<NetworkManager>.GetInstance(); }
    }



    public static ABResources ABResources
    {
        get { return Singleton<ABResources>.GetInstance(); }
    }



    public static AssetManager AssetManager
    {
        get { return Singleton<AssetManager>.GetInstance(); }
    }

    public static ConfigManager ConfigManager
    {
        get { return Singleton<ConfigManager>.GetInstance(); }
    }

    public static EventManager EventManager
    {
        get { return Singleton<EventManager>.GetInstance(); }
    }

    public static FightManager FightManager
    {
        get { return Singleton<FightManager>.GetInstance(); }
    }

    public static GrowingManager GrowingManager
    {
        get { return Singleton<GrowingManager>.GetInstance(); }
    }

    public static AppMidManager AppMidManager
    {
        // Each read calls InitAppMidManager on the MiddleApi singleton and returns whatever that
        // call gives back.
        get { return Singleton<MiddleApi>.GetInstance().InitAppMidManager(); }
    }

    public static GlobalConfigComponent GlobalConfigComponent
    {
        get
        {
            return global::GlobalConfigComponent.Instance;

        }
    }
    /// <summary>
    /// 当前热更资源的版本号
    /// </summary>
    public static string ClientVersion
    {
        get
        {
            // Read fresh from disk on every access, so a newly written version file shows up at
            // once.
            var read_path = Path.Combine(PathHelper.AppHotfixResPath,"HotVersion.json");
            if (File.Exists(read_path))
            {
                LocalVerInfo info = JsonHelper.FromJson<LocalVerInfo>(File.ReadAllText(read_path));
                // A hot-update file whose resVer.name is non-empty wins; for name 1.2 and code 5
                // the result is 1.2.5.
                if (!string.IsNullOrEmpty(info.resVer.name))
                {
                    return string.Format("{0}.{1}", info.resVer.name, info.resVer.code);
                }
            }
            // Used when the file is absent or its name is empty, falling back to the packaged
            // version info.
            return string.Format("{0}.{1}", GlobalConfigComponent.LocalVerInfo.resVer.name, GlobalConfigComponent.LocalVerInfo.resVer.code);

        }
    }
    public static LogErrorCatch LogErrorCatch
    {
        get
        {
            return Singleton<LogErrorCatch>.GetInstance();
        }
    }
    public static LuaState LuaState { get; set; }
    public static UIManager UIManager
    {
        get
        {
            return Singleton<UIManager>.GetInstance();
        }
    }
}
