/*
 * Lets C# call Lua functions by name. Lua code registers a LuaFunction under a string with
 * AddLuaFunc, and the CallLuaFunc overloads look that name up and invoke the function with zero to
 * two typed arguments. A name must be registered before it is called; an unknown name is only
 * logged as an error and nothing is thrown. Registering a name that already exists replaces the
 * earlier function, so each name maps to one callback.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class EventManager : Singleton<EventManager>
{
    private Dictionary<string, LuaFunction> luaFuncDict = new Dictionary<string, LuaFunction>();

    public void AddLuaFunc(string funcName, LuaFunction luaFunc)
    {
        // Recreates the map if it has become null, then adds the function or overwrites an
        // existing one. The replaced LuaFunction is not disposed here.
        if (luaFuncDict == null)
        {
            luaFuncDict = new Dictionary<string, LuaFunction>();
        }
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName] = luaFunc;
            return;
        }
        luaFuncDict.Add(funcName, luaFunc);
    }

    //lua调用空函数
    public void CallLuaFunc(string funcName)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            // Calls with no arguments. Every overload below follows the same lookup-then-call
            // steps and differs only in the generic Call arguments.
            luaFuncDict[funcName].Call();
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    public void CallLuaFunc(string funcName, bool isBool)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            // The flag is passed through Call<bool> as a single argument.
            luaFuncDict[funcName].Call<bool>(isBool);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);

    }

    //lua调用带有单个string参数函数
    public void CallLuaFunc(string funcName, string msg)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<string>(msg);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);

    }

    //lua调用带有多个string参数函数
    public void CallLuaFunc(string funcName, string key, string msg)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<string, string>(key, msg);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);

    }

    //lua调用带有多个int类型
    public void CallLuaFunc(string funcName, int selfId, int otherId)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            // C# picks the overload at compile time from the argument types. An int pair comes
            // here, an int with a string goes to the int,string version, and two strings go to the
            // string,string version.
            luaFuncDict[funcName].Call<int, int>(selfId, otherId);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    //lua调用带有多个int和string类型
    public void CallLuaFunc(string funcName, int selfId, string otherTag)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<int, string>(selfId, otherTag);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    //lua调用带有int参数函数
    public void CallLuaFunc(string funcName, int selfId)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            luaFuncDict[funcName].Call<int>(selfId);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }

    //传string和Gameobject
    public void CallLuaFunc(string funcName, string index, GameObject gameObject)
    {
        if (luaFuncDict.ContainsKey(funcName))
        {
            // Passes the string index and the GameObject reference to Lua together in one call.
            luaFuncDict[funcName].Call<string, GameObject>(index, gameObject);
            return;
        }
        Debug.LogError("CallLuaFunction错误:没有找到 " + funcName);
    }


}
