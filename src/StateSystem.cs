/*
 * Holds Lua-backed AState objects keyed by the name each one reports, and switches between them.
 * Init must run before SwitchState: it creates the dictionary and its own LuaState, runs the idle
 * and attack scripts, and wires each state's enter, tick and exit functions.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// 脚本状态系统，添加脚本，状态行为在lua脚本
/// </summary>
public class StateSystem
{
    private Dictionary<string, AState> mStateDict;
    private AState mCurrState;
    public AState CurrState { get { return mCurrState; } }

    public void Init()
    {
        mStateDict = new Dictionary<string, AState>();

        LuaState lState = new LuaState();
        lState.Start();

        lState.DoString(LuaHelper.GetLuaString("/script/npc/npc_state_idle.lua"), "LuaState.cs");
        AState idleState = new AState();
        idleState.stateSystem = this;
        idleState.SetStateName(lState.GetFunction("get_state", true));
        idleState.onEnterFunc = lState.GetFunction("on_enter", true);
        idleState.onTickFunc = lState.GetFunction("on_tick", true);
        idleState.onExitFunc = lState.GetFunction("on_exit", true);
        // The key is whatever name get_state returned. AddState replaces an earlier state that has
        // the same name.
        AddState(idleState.StateName, idleState);

        // Both scripts run in one LuaState and share its globals, so the attack state's functions
        // are read under the _1 names.
        lState.DoString(LuaHelper.GetLuaString("/script/npc/npc_state_attack.lua"), "LuaState.cs");
        AState attackState = new AState();
        attackState.stateSystem = this;
        attackState.SetStateName(lState.GetFunction("get_state_1", true));
        attackState.onEnterFunc = lState.GetFunction("on_enter_1", true);
        attackState.onTickFunc = lState.GetFunction("on_tick_1", true);
        attackState.onExitFunc = lState.GetFunction("on_exit_1", true);
        AddState(attackState.StateName, attackState);
    }

    private void AddState(string key, AState state)
    {
        if (mStateDict.ContainsKey(key)) { mStateDict[key] = state; }
        else { mStateDict.Add(key, state); }
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    public void SwitchState(string newState)
    {
        Debug.LogError("====切换状态" + newState + "======");
        // An unknown name logs and leaves the current state unchanged.
        if (!mStateDict.ContainsKey(newState))
        {
            Debug.LogError("========" + newState + "状态不存在=======");
            return;
        }

        AState toState = mStateDict[newState];

        // The old state exits before the new one enters. On the first switch, the new state
        // receives null as from.
        if (mCurrState != null)
        {
            mCurrState.OnExit(toState);
        }

        toState.OnEnter(mCurrState);

        mCurrState = toState;
    }
}
