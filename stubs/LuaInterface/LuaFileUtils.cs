// Stand-in for ToLua's LuaFileUtils: finds and reads Lua files for require through its search paths.
using System.Collections.Generic;
using System.IO;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance = null;

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaFileUtils();
                }
                return instance;
            }
            protected set
            {
                instance = value;
            }
        }

        /// <summary>
        /// beZip is never read in this stub. In ToLua, setting it makes ReadFile load from
        /// AssetBundles instead of the search paths.
        /// </summary>
        public bool beZip = false;
        protected List<string> searchPaths = new List<string>();

        public LuaFileUtils()
        {
            instance = this;
        }

        // A folder becomes the pattern "folder/?.lua"; a path ending in ".lua" is kept as a pattern.
        public bool AddSearchPath(string path, bool front = false)
        {
            path = path.Replace('\\', '/');
            if (!path.EndsWith(".lua"))
            {
                path = path.TrimEnd('/') + "/?.lua";
            }
            if (searchPaths.Contains(path))
            {
                return false;
            }
            if (front)
            {
                searchPaths.Insert(0, path);
            }
            else
            {
                searchPaths.Add(path);
            }
            return true;
        }

        public string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (Path.IsPathRooted(fileName) && File.Exists(fileName))
            {
                return fileName;
            }
            if (fileName.EndsWith(".lua"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }
            foreach (string pattern in searchPaths)
            {
                string fullPath = pattern.Replace("?", fileName);
                if (File.Exists(fullPath))
                {
                    return fullPath;
                }
            }
            return null;
        }

        public virtual byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            return path != null ? File.ReadAllBytes(path) : null;
        }
    }
}
