/*
 * Wraps one state of a Lua-driven state machine: it holds optional Lua functions for enter, tick
 * and exit, and calls each one, when set, through a protected call with no arguments. StateSystem
 * fills these fields and calls OnExit on the old state before OnEnter on the new one.
 */
using LuaInterface;

/// <summary>
/// 状态结点
/// </summary>
public class AState
{
    public StateSystem stateSystem;
    public LuaFunction onEnterFunc;
    public LuaFunction onTickFunc;
    public LuaFunction onExitFunc;

    private string mStateName = "None";
    public string StateName
    {
        get { return mStateName; }
    }
    /// <summary>
    /// The function is called once with no arguments, its string result becomes the name, and the
    /// function is then disposed. A null function leaves the name as "None".
    /// </summary>
    public void SetStateName(LuaFunction func)
    {
        if (func != null)
        {
            func.BeginPCall();
            func.PCall();
            mStateName = func.CheckString();
            func.EndPCall();
            func.Dispose();
        }
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    /// <param name="from">谁把你切换进来的，传null说明目标状态是一开始就切好的状态</param>
    public void OnEnter(AState from)
    {
        if (onEnterFunc != null)
        {
            onEnterFunc.BeginPCall();
            onEnterFunc.PCall();
            onEnterFunc.EndPCall();
        }
    }

    /// <summary>
    /// 休息状态...
    /// </summary>
    public void OnTick()
    {
        if (onTickFunc != null)
        {
            onTickFunc.BeginPCall();
            onTickFunc.PCall();
            onTickFunc.EndPCall();
        }
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="to"></param>
    public void OnExit(AState to)
    {
        if (onExitFunc != null)
        {
            onExitFunc.BeginPCall();
            onExitFunc.PCall();
            onExitFunc.EndPCall();
        }
    }
}
