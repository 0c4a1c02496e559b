/*
 * Plain data holders for a version manifest: a named, numbered version with a dictionary of
 * per-file entries (path, MD5, size, per-file version) and a total size field.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using LitJson;

public class FileVersionInfo
{
    public string File;
    public string MD5;
    public long Size;
    public int selfVer;
}

public class VersionConfig
{
    public string name;
    public int code;

    public long TotalSize;
    
    public Dictionary<string, FileVersionInfo> FileInfoDict = new Dictionary<string, FileVersionInfo>();

    public VersionConfig()
    {
        foreach (FileVersionInfo fileVersionInfo in this.FileInfoDict.Values)
        {
            this.TotalSize += fileVersionInfo.Size;
        }
    }
}
