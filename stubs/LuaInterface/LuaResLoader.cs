// Stand-in for ToLua's LuaResLoader: the editor-mode loader reading loose Lua files under Logic/Luas.
using UnityEngine;

namespace LuaInterface
{
    public class LuaResLoader : LuaFileUtils
    {
        public LuaResLoader()
        {
            instance = this;
            beZip = false;
            AddSearchPath(Application.dataPath + "/Logic/Luas");
        }
    }
}
