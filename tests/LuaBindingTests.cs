/*
 * Checks the Lua-to-C# bindings in a started game. Every listed wrap class must be a Lua global,
 * and static calls, instance calls, fields and userdata identity must survive the crossing. Lua
 * functions become C# delegates and tween callbacks, and bad calls become catchable Lua errors.
 * The file also covers the LuaFunction push/call API, require limited to the listed Lua files,
 * cjson, the StateSystem's enter/tick/exit order and GenActionJson. Each test calls Game.Start for
 * a fresh game and moves values with Game.Lua and Game.CallLua.
 */
using System.Linq;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// Lua chunks run in the started game reach C# only through the Wraps LuaBinder registers.
/// </summary>
public class LuaBindingTests
{
    /// <summary>
    /// These are the global names Lua must see as tables. The Singleton_ names give Lua the
    /// instances through GetInstance.
    /// </summary>
    static readonly string[] ClassNames =
    {
        "Singleton_ABResources", "Singleton_AssetManager", "Singleton_FightManager", "Singleton_FightMusicManager",
        "Singleton_GameLoader", "Singleton_GameSaveManager", "Singleton_LogWriteer", "Singleton_MiddleApi",
        "Singleton_NetworkManager", "Singleton_UIManager", "Singleton_UIPackageManager", "AppMidManager",
        "AssetManager", "FightBowling", "FightManager", "FightMusicManager", "ServerDataDict", "TriggerEvent",
    };

    [Fact]
    public void LuaDrivesTheCSharpApiThroughTheWraps()
    {
        Game.Start();
        string names = string.Join(",", ClassNames.Select(n => "'" + n + "'"));
        // The chunk appends every name whose global is not a table, so an empty result means all
        // are registered. Any missing class shows up by name.
        Assert.Equal("", Game.Lua("local miss = '' for _, n in ipairs({" + names + "}) do if type(_G[n]) ~= 'table' then miss = miss .. n end end return miss"));

        // Dot call of a static, colon call of an instance method, the same userdata back, base-class field, __tostring.
        Assert.Equal("5 true false FightManager", Game.Lua(
            "local fm = Singleton_FightManager.GetInstance() " +
            "return string.format('%g', fm:GetDistance(0, 0, 0, 3, 4, 0)) .. ' ' .. tostring(rawequal(fm, Singleton_FightManager.GetInstance())) " +
            ".. ' ' .. tostring(fm.IsDisposed) .. ' ' .. tostring(fm)"));

        // New and RegVar fields written and read back, nil included.
        Assert.Equal("10.0.0.1|nil|x", Game.Lua(
            "local d = ServerDataDict.New() d.gate_ip = '10.0.0.1' d.log_ip = 'x' d.res_ip = nil " +
            "return d.gate_ip .. '|' .. tostring(d.res_ip) .. '|' .. d.log_ip"));

        // A C# object handed to Lua comes back to C# as the same object; Vector3 tables both ways.
        GameObject go = new GameObject("LuaMoved");
        // CallLua passes the C# GameObject as the argument, and the Lua function stores it in the
        // global t_go for later chunks.
        Game.CallLua("t_take", "function t_take(go) t_go = go end", go);
        // The returned Vector3 arrives in Lua with x, y and z fields. The expected "1 2 4" is the
        // target (1,2,3) plus the last three arguments (0,0,1).
        Assert.Equal("1 2 4", Game.Lua(
            "local fm = Singleton_FightManager.GetInstance() fm:SetGameObjectPosition(t_go, 1, 2, 3) " +
            "local v = fm:SetDoMoveToPosition(t_go, 1, 2, 3, 0, 0, 1) return string.format('%g %g %g', v.x, v.y, v.z)"));
        // The position set from Lua shows on the C# object, so the userdata stands for this very
        // GameObject.
        Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
        Game.CallLua("t_take2", "function t_take2(go) t_again = go end", go);
        // Handing in the same object twice yields rawequal userdata, so Lua gets one value per C#
        // object.
        Assert.Equal("true", Game.Lua("return tostring(rawequal(t_go, t_again))"));

        FightManager fm = Singleton<FightManager>.GetInstance();
        // The Vector3 parameter is given as a plain Lua table. With a zero offset, the camera
        // lands on (4,5,6). The chunk returns '' because Game.Lua reads the result with
        // CheckString.
        Game.Lua("local fm = Singleton_FightManager.GetInstance() fm:SetCameraOffset(0, 0, 0) fm:SetCameraFollowVector({x = 4, y = 5, z = 6}) fm:SetCameraInitPos() return ''");
        Assert.Equal(new Vector3(4, 5, 6), fm.GetCameraCtrl().transform.position);
        Game.CallLua("t_root", "function t_root(go) t_rootgo = go end", fm.GetCameraCtrl().gameObject);
        // The camera root returned to Lua is the same userdata as the camera controller's
        // GameObject handed in by CallLua.
        Assert.Equal("true", Game.Lua("return tostring(rawequal(Singleton_FightManager.GetInstance():GetMainCameraRoot(), t_rootgo))"));
    }

    [Fact]
    public void LuaFunctionsBecomeCSharpDelegates()
    {
        Game.Start();
        GameObject go = new GameObject("Trigger");
        TriggerEvent trigger = go.AddComponent<TriggerEvent>();
        Collider other = new GameObject("Other").AddComponent<BoxCollider>();
        // The function keeps the TriggerEvent, creates a hit list and an enter handler, and sets
        // onEnterAction and id through the wrap's setters.
        Game.CallLua("t_trigger", "function t_trigger(te) t_te = te t_hits = {} t_enter = function(c) t_hits[#t_hits + 1] = c end " +
            "te.onEnterAction = t_enter te.id = 7 end", trigger);
        Assert.Equal(7, trigger.id);
        // Reading onEnterAction back gives the same Lua function, not a fresh one.
        Assert.Equal("true 7", Game.Lua("return tostring(t_te.onEnterAction == t_enter) .. ' ' .. t_te.id"));

        // Each SendMessage calls OnTriggerEnter with the collider, which invokes the delegate
        // built from t_enter, so two hits are recorded.
        go.SendMessage("OnTriggerEnter", other);
        go.SendMessage("OnTriggerEnter", other);
        Game.CallLua("t_other", "function t_other(c) t_c = c end", other);
        // Both recorded hits are rawequal to the userdata for other: 2 entries, each the same
        // collider.
        Assert.Equal("2 true", Game.Lua("return #t_hits .. ' ' .. tostring(rawequal(t_hits[1], t_c) and rawequal(t_hits[2], t_c))"));
        // Assigning nil from Lua clears the C# delegate.
        Game.Lua("t_te.onEnterAction = nil return ''");
        Assert.Null(trigger.onEnterAction);

        // DoRotate's completion callback is a Lua function run by the tween when it ends.
        Game.CallLua("t_spin", "function t_spin(go) t_done = 0 Singleton_FightManager.GetInstance():DoRotate(go, 0, 90, 0, 0.1, 1, 1, function() t_done = t_done + 1 end) end", go);
        // The tween has not advanced yet, so the completion count is still 0.
        Assert.Equal("0", Game.Lua("return tostring(t_done)"));
        // After six frames, the 0.1-second tween is expected to have ended and its Lua callback to
        // have run exactly once.
        Game.Frames(6);
        Assert.Equal("1", Game.Lua("return tostring(t_done)"));
        Assert.Equal(90f, go.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void BadCallsAndCSharpExceptionsAreCatchableLuaErrorsAndTheGameGoesOn()
    {
        Game.Start();
        // Err wraps the call in pcall and returns "ok error" as text, so a failed call yields
        // "false" followed by the message.
        string Err(string call) => Game.Lua("local fm = Singleton_FightManager.GetInstance() local ok, e = pcall(function() " + call + " end) return tostring(ok) .. ' ' .. tostring(e)");

        Assert.Contains("false", Err("fm:GetDistance(1, 2)"));
        // A colon call passes the instance as well, so fm:GetDistance(1, 2) reaches the wrap with
        // 3 arguments.
        Assert.Contains("no overload for method takes '3' arguments", Err("fm:GetDistance(1, 2)"));
        // A colon call on the class table passes the table itself as the single argument to
        // GetInstance.
        Assert.Contains("no overload for method takes '1' arguments", Err("Singleton_FightManager:GetInstance()"));
        // The bad value is reported as #2 because #1 is the instance.
        Assert.Contains("bad argument #2 (number expected, got string)", Err("fm:GetDistance('a', 0, 0, 0, 0, 0)"));
        Assert.Contains("bad argument #1 (FightManager expected, got ServerDataDict)", Err("fm.GetDistance(ServerDataDict.New(), 0, 0, 0, 0, 0, 0)"));
        Assert.Contains("bad argument #2 (string[] expected, got boolean)", Err("fm:ReleaseScene(true)"));
        // When no overload matches the argument types, the wrap raises its general
        // invalid-arguments message for the ctor or method.
        Assert.Contains("invalid arguments to ctor method: ServerDataDict.New", Err("ServerDataDict.New(1)"));
        Assert.Contains("invalid arguments to method: FightManager.DoRotate", Err("fm:DoRotate()"));

        // A C# exception thrown inside the call carries its message.
        Assert.Contains("not found assetBundle: no_such.ab", Err("Singleton_ABResources.GetInstance():UnloadBundle('no_such.ab')"));
        // A getter reached without an instance gives the Wrap's own message.
        Assert.Contains("attempt to index id on a nil value", Err("return TriggerEvent.id"));
        // Without pcall, the Lua error escapes the chunk, and Game.Lua's PCall throws
        // LuaException.
        Assert.Throws<LuaException>(() => Game.Lua("Singleton_FightManager.GetInstance():GetDistance()"));

        // After all these errors, the frame loop still advances update_count once per frame.
        int before = int.Parse(Game.Lua("return tostring(update_count)"));
        Game.Frames(2);
        Assert.Equal(before + 2, int.Parse(Game.Lua("return tostring(update_count)")));
    }

    [Fact]
    public void LuaFunctionApiRequireAndCJson()
    {
        Game.Start();
        LuaState state = APP.LuaState;
        // A missing global gives null with either flag value. Afterwards, the log holds a line
        // naming it.
        Assert.Null(state.GetFunction("no_such_function", false));
        Assert.Null(state.GetFunction("no_such_function", true));
        Assert.True(Game.Logged("no_such_function"));

        state.DoString("function t_add(a, b) return a + b, tostring(a) .. b end", "t_add");
        LuaFunction add = state.GetFunction("t_add");
        // Two pushed arguments give two results. CheckValue reads the first, 2 + 3.5 = 5.5, and
        // CheckString the second, "2" .. 3.5 = "23.5".
        add.BeginPCall();
        add.Push(2);
        add.Push(3.5);
        add.PCall();
        Assert.Equal(5.5, add.CheckValue<double>());
        Assert.Equal("23.5", add.CheckString());
        add.EndPCall();
        add.Dispose();
        // Once disposed, the LuaFunction can no longer be called, and the call throws
        // LuaException.
        Assert.Throws<LuaException>(() => add.Call());

        // require only finds what KV's ToluaCoreLuaFile lists, read from luas_lua.ab.
        Assert.Equal("function", Game.Lua("package.loaded['game/log'] = nil local m = require 'game/log' return type(m.info)"));
        // myrequire.lua is in the bundle and the Luas folder but not in the list.
        string missed = Game.Lua("local ok, e = pcall(require, 'myrequire') return tostring(ok) .. ' ' .. e");
        // pcall returns false together with a message that names the module not found.
        Assert.StartsWith("false", missed);
        Assert.Contains("myrequire", missed);

        // A table encoded and decoded by cjson keeps its number, array, boolean and nested table.
        Assert.Equal("3 b true x", Game.Lua(
            "local t = cjson.decode(cjson.encode({n = 3, list = {'a', 'b'}, flag = true, sub = {name = 'x'}})) " +
            "return t.n .. ' ' .. t.list[2] .. ' ' .. tostring(t.flag) .. ' ' .. t.sub.name"));
    }

    [Fact]
    public void NpcStatesEnterTickAndExitInOrder()
    {
        Game.Start();
        // A StateSystem built by the test itself; Init is called before the first switch.
        StateSystem system = new StateSystem();
        system.Init();
        int from;
        // The log count is taken under the lock so that only the entries written by this test are
        // compared.
        lock (Game.Log) from = Game.Log.Count;

        system.SwitchState("idle");
        system.CurrState.OnTick();
        system.SwitchState("attack");
        system.CurrState.OnTick();
        system.SwitchState("idle");
        system.CurrState.OnTick();
        // "run" is not a known state, so the current state stays idle and nothing exits or enters.
        // Only the not-found line is logged.
        system.SwitchState("run");
        Assert.Equal("idle", system.CurrState.StateName);

        string[] npc;
        // Only the lines written by the states are kept, in log order, so each exit shows up
        // before the next enter.
        lock (Game.Log) npc = Game.Log.Skip(from).Where(l => l.StartsWith("[npc]")).ToArray();
        Assert.Equal(new[]
        {
            "[npc] enter idle", "[npc] tick idle", "[npc] exit idle", "[npc] enter attack", "[npc] tick attack",
            "[npc] exit attack", "[npc] enter idle", "[npc] tick idle",
        }, npc);
        Assert.True(Game.Logged("run状态不存在"));
    }

    [Fact]
    public void GenActionJsonListsMainLuaFunctions()
    {
        Game.Start();
        GameObject tool = new GameObject("ActionTool");
        // The object is made inactive before AddComponent, which keeps Unity from calling the new
        // GameInit's Awake and Start.
        tool.SetActive(false);
        GameInit init = tool.AddComponent<GameInit>();
        try
        {
            // GenActionJson returns a JSON array of names, read here as a string array.
            string json = init.GenActionJson();
            string[] actions = LitJson.JsonMapper.ToObject<string[]>(json);
            Assert.Contains("init_game", actions);
            Assert.Contains("update_game", actions);
            Assert.Contains("out_action_file", actions);
        }
        finally
        {
            // GenActionJson installs the editor loader; the game's own loader is put back.
            new CustomLuaLoader();
            // The temporary GameInit host is destroyed after the loader has been replaced.
            UnityEngine.Object.Destroy(tool);
        }
    }
}
