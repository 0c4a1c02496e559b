/*
 * Unity entry component built on the LuaClient base. It forwards Unity lifecycle callbacks to the
 * matching GameLoop delegates, most of them inside a try that logs exceptions, and starts the Lua
 * game once configuration is loaded. OnLoadFinished starts the config zip load and asset bundle
 * setup. Update polls ConfigManager.isDone and then runs InitGame, which loads the Lua bundle,
 * runs the entry scripts, calls init_game and registers Lua event handlers before setting
 * APP.GameInit. From then on, Update, pause and focus also call into Lua.
 */
using LuaInterface;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using FairyGUI;
using System.Reflection;


public class GameInit : LuaClient
{

    void Start()
    {
        // Lets the CPU queue at most two frames ahead of the GPU.
        QualitySettings.maxQueuedFrames = 2;
        // The object must survive scene loads, because it keeps driving GameLoop and Lua after the
        // "game" scene is loaded.
        DontDestroyOnLoad(gameObject);

        try
        {
            if (GameLoop.onStart != null)
            {
                GameLoop.onStart();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    protected override void OnLoadFinished()
    {
        DateTime before = DateTime.Now;

        // Loading finishes later: Update polls this manager's isDone flag and runs InitGame once
        // it turns true.
        Singleton<ConfigManager>.GetInstance().StartLoadConfigZip();
        APP.ABResources.Init();

        base.OnLoadFinished();


        //app中注册lua绑定的所有类
        UIObjectFactory.SetLoaderExtension(typeof(LoaderFromAB));                       //lua 动态调用了UIObjectFactory.SetLoaderExtension 的方法如果不注册会导致进入程序会掉闪退
        UIObjectFactory.SetLoader3DExtension(typeof(LoaderFromAB3D));
       
        DateTime after = DateTime.Now;

       TimeSpan ts = after.Subtract(before);

       
        Debug.Log("OnLoadFinished ts" + ts.ToString("g"));
    }
    //定义lua 文件加载器，请实现抽象类 LuaFileUtils （见LuaResLoader.cs文件） 以完成自定义的lua加载行为(包括读取文件，调试时更新文件等方式)
    protected override LuaFileUtils InitLoader()
    {
        // Editor mode reads Lua through LuaResLoader; every other build uses CustomLuaLoader.
        if (Define.IsEditorMode)
            return new LuaResLoader();
      
        return new CustomLuaLoader();
    }

    protected override void OpenLibs()
    {
        base.OpenLibs();
        this.OpenCJson();
    }


    private string strLog = "";
    /// <summary>
    /// Appends every Unity log message, followed by a line break, to strLog. It is subscribed only
    /// by GenActionJson and removed on quit.
    /// </summary>
    private void Log(string msg, string stackTrace, LogType type)
    {
        strLog += msg;
        strLog += "\r\n";
    }

    void Update()
    {
        if (GameLoop.onUpdate != null)
        {
            GameLoop.onUpdate();
        }
        if (Singleton<ConfigManager>.GetInstance().isDone) 
        {
            InitGame();
            // Clearing the flag right after InitGame makes it run once per completed load.
            Singleton<ConfigManager>.GetInstance().isDone = false;
        }

        // update_game is called each frame only after InitGame has finished, because InitGame sets
        // APP.GameInit last.
        if (APP.GameInit) 
        {
            APP.EventManager.CallLuaFunc("update_game");
        }
    }

    void OnEnable()
    {
        try
        {
            if (GameLoop.onEnable != null)
            {
                GameLoop.onEnable();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnDisable()
    {
        try
        {
            if (GameLoop.onDisable != null)
            {
                GameLoop.onDisable();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void LateUpdate()
    {
        try
        {
            if (GameLoop.onLateUpdate != null)
            {
                GameLoop.onLateUpdate();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void FixedUpdate()
    {
        try
        {
            if (GameLoop.onFixedUpdate != null)
            {
                GameLoop.onFixedUpdate();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnDestroy()
    {
        base.OnDestroy(); //把该类对应的lua对象销毁

        try
        {
            if (GameLoop.onDestroy != null)
            {
                GameLoop.onDestroy();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnApplicationPause(bool isPause)
    {
        try
        {
            if (GameLoop.onApplicationPause != null)
            {
                GameLoop.onApplicationPause(isPause);
            }

            // Lua hears about the pause only once the game is initialized; the GameLoop delegate
            // is called either way.
            if (APP.GameInit) {
                APP.EventManager.CallLuaFunc("callback_on_application_pause", isPause);
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        try
        {
            if (GameLoop.onApplicationFocus != null)
            {
                GameLoop.onApplicationFocus(isFocus);
            }
            if (APP.GameInit)
            {
                APP.EventManager.CallLuaFunc("callback_on_application_focus", isFocus);
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    public void BeforeBundleLoad(string script)
    {
        string data;
        // The script name doubles as the chunk name passed to DoString. A null result logs and
        // runs nothing.
        data = Singleton<MiddleApi>.GetInstance().getFileDataFromScript(script);
        if (data == null)
        {
            Debugger.LogError("**** fail to get lua module file: " + script);
            return;
        }

        luaState.DoString(data, script);
    }

    /// <summary>
    /// Shows the hot_update panel at full progress, loads the "game" scene with activation held
    /// back, then activates it and runs InitGame.
    /// </summary>
    private IEnumerator CreateLoading()
    {
        GameObject go = new GameObject("Loading");
        go.layer = LayerMask.NameToLayer("UI");

        FairyGUI.UIPackage.AddPackage("FairyGUI/hot_update");
        FairyGUI.UIPanel panel = go.AddComponent<FairyGUI.UIPanel>();
        panel.packageName = "hot_update";
        panel.componentName = "hot_update";
        panel.fitScreen = FairyGUI.FitScreen.FitSize;
        panel.CreateUI();

        FairyGUI.GProgressBar bar = panel.ui.GetChild("progress_bar").asProgress;
        FairyGUI.GTextField text = panel.ui.GetChild("title").asTextField;
        bar.value = 100;
        text.text = "正在加载配置......";
        yield return new WaitForEndOfFrame();

        DateTime before = DateTime.Now;
        AsyncOperation op = SceneManager.LoadSceneAsync("game");
        op.allowSceneActivation = false;
        
        // While activation is disallowed, Unity stops reporting progress at 0.9. This loop
        // therefore ends when loading is done and only activation is pending.
        while (op.progress < 0.9f)
            yield return new WaitForEndOfFrame();

        op.allowSceneActivation = true;

        DateTime after = DateTime.Now;

        TimeSpan ts = after.Subtract(before);
        Debug.Log("ControlManager=== InitGame==" + ts.ToString("g"));

        InitGame();
    }

    private void InitGame()
    {
        // GameInit stays false until the end, so Update, pause and focus do not call Lua during
        // setup.
        APP.GameInit = false;
        APP.LuaState = this.luaState;
        // The value is 0 on other platforms, 1 on Android and 2 on iPhone. It is passed as the
        // only argument to init_game.
        int StartGameType = 0;
        if (Define.IsAndroid)
        {
            StartGameType = 1;
        }
        if (Define.IsIphone)
        {
            StartGameType = 2;
        }

        Debug.Log("------> unity debug init game type " + StartGameType);
        APP.ABResources.LoadBundle("luas_lua.ab");
        this.BeforeBundleLoad("myrequire.lua");
        this.BeforeBundleLoad("main.lua");

        LuaInterface.LuaFunction luaFunc;
        luaFunc = luaState.GetFunction("init_game");
        luaFunc.BeginPCall();
        luaFunc.Push(StartGameType);
        luaFunc.PCall();
        luaFunc.EndPCall();
        luaFunc.Dispose();

        // Every public field of EventNames must be a constant, because GetRawConstantValue throws
        // otherwise. Each string value serves both as the event key and as the name of the global
        // Lua function registered for it.
        foreach (FieldInfo fd in typeof(EventNames).GetFields())
        {
            if (typeof(string) == fd.GetRawConstantValue().GetType()) 
            {
                APP.EventManager.AddLuaFunc((string)fd.GetRawConstantValue(), luaState.GetFunction((string)fd.GetRawConstantValue()));
            }
        }

        APP.GameInit = true;

    }


    private void ConnectionEmmyLua() 
    {
        LuaFunction function = luaState.GetFunction("connect_emmylua");
        function.Call();
        function.Dispose();
    }

    void OnApplicationQuit()
    {
        base.OnApplicationQuit(); //LuaClient 释放lua虚拟机
        try
        {
            if (GameLoop.onApplicationQuit != null)
            {
                GameLoop.onApplicationQuit();
            }
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
        // Matches the subscription made in GenActionJson.
        Application.logMessageReceived -= Log;
    }

    public string GenActionJson()
    {
        // Builds a separate Lua state instead of using the LuaClient start path. It binds C# types
        // and adds search paths under DataPath\Logic\Luas (the folder, ?\init.lua and ?\?.lua). It
        // then runs the same two entry scripts, calls out_action_file with the Luas folder, and
        // returns its string result.
        Application.logMessageReceived += Log;
        new LuaResLoader();

        //创建Lua虚拟机
        luaState = new LuaState();

        //OpenLibs主要是出来C#与Lua的交互工作,详细下来是注册C#的委托函数
        base.OpenLibs();
        this.OpenCJson();

        // The Lua stack is emptied before C# types are bound.
        luaState.LuaSetTop(0);

        Bind();

        string luaDataPath = PathHelper.DataPath + "\\Logic\\Luas";

        luaState.AddSearchPath(luaDataPath);

        string luaDataPath1 = PathHelper.DataPath + "\\Logic\\Luas\\?\\init.lua";
        luaState.AddSearchPath(luaDataPath1);
        string luaDataPath3 = PathHelper.DataPath + "\\Logic\\Luas\\?\\?.lua";
        luaState.AddSearchPath(luaDataPath3);

        luaState.Start();
        APP.ABResources.LoadBundle("luas_lua.ab");
        this.BeforeBundleLoad("myrequire.lua");
        this.BeforeBundleLoad("main.lua");

        LuaFunction outActionFunc = luaState.GetFunction("out_action_file");
        outActionFunc.BeginPCall();
        outActionFunc.Push(PathHelper.DataPath + "/Logic/Luas/");
        outActionFunc.PCall();
        string actionJson = outActionFunc.CheckValue<string>();
        outActionFunc.EndPCall();
        outActionFunc.Dispose();

        Debug.Log("GenActionJson");

        return actionJson;
    }
}
