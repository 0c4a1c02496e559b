/*
 * Supplies Lua source to tolua from an in-memory table of script bytes keyed by file name, and
 * makes itself the active loader when constructed.
 */
using UnityEngine;
using LuaInterface;

public class CustomLuaLoader : LuaFileUtils
{
    public CustomLuaLoader()
    {
        // Stores this object in the inherited instance field, which is how it becomes the loader
        // the base class hands out.
        instance = this;
        this.beZip = false;
    }

    /// <summary>
    /// 当Lua代码require一个文件时，会进入这个函数
    /// </summary>
    public override byte[] ReadFile(string fileName)
    {
        // Names are lowercased and given a .lua suffix, except tolua.lua and main.lua, which
        // already carry it; Game.Main becomes game.main.lua, the key looked up in
        // ToluaCoreLuaFile.
        fileName = fileName.ToLower();
        if (fileName != "tolua.lua" && fileName != "main.lua")
        {
            fileName += ".lua";
        }
        if (APP.GlobalConfigComponent.ToluaCoreLuaFile.ContainsKey(fileName))
        {
            return Singleton<MiddleApi>.GetInstance().GetFileDataFromByte(fileName);
        }
        // Unknown names are logged together with the lookup result, and null is returned.
        Debug.Log("++++++++++++++++fileName+++++++++++++++"+fileName);
        Debug.Log(APP.GlobalConfigComponent.ToluaCoreLuaFile.ContainsKey(fileName));
        return null;

    }
}
