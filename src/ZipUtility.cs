/*
 * UnzipFile walks the entries of a zip on disk and writes each one under an output folder. An
 * optional callback can skip entries and is told about each written entry and about the end.
 * Failure is reported by logging and returning false. UnzipConfigFile instead reads everything
 * into memory from a stream, using one JSON entry that lists which files to load for each folder.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Unpacks password-protected zips: hot update packages to a folder, and the config zip to texts
/// keyed by folder and file name as its file list says.
/// </summary>
public static class ZipUtility
{
    /// <summary>
    /// Base hooks for UnzipFile, which override as needed: returning false from OnPreUnzip skips
    /// that entry, and OnFinished receives the overall result, even after an exception.
    /// </summary>
    public class UnzipCallback
    {
        public virtual bool OnPreUnzip(ZipEntry _entry)
        {
            return true;
        }

        public virtual void OnPostUnzip(ZipEntry _entry)
        {
        }

        public virtual void OnFinished(bool _result)
        {
        }
    }

    public static bool UnzipFile(string _filePathName, string _outputPath, string _password = null, UnzipCallback _unzipCallback = null)
    {
        bool result = true;
        try
        {
            using (ZipFile zip = new ZipFile(_filePathName))
            {
                zip.Password = _password;
                foreach (ZipEntry entry in zip)
                {
                    if (_unzipCallback != null && !_unzipCallback.OnPreUnzip(entry))
                    {
                        continue;
                    }
                    string path = Path.Combine(_outputPath, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(path);
                    }
                    else
                    {
                        // Parent folders are created even when the zip lists no directory entries
                        // for them.
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(path))
                        {
                            input.CopyTo(output);
                        }
                    }
                    _unzipCallback?.OnPostUnzip(entry);
                }
            }
        }
        catch (System.Exception e)
        {
            // Any exception stops the whole unzip; files already written stay on disk, and the
            // callback still gets OnFinished(false).
            UnityEngine.Debug.LogError("UnzipFile " + _filePathName + " : " + e.Message);
            result = false;
        }
        _unzipCallback?.OnFinished(result);
        return result;
    }

    public static Dictionary<string, Dictionary<string, string>> UnzipConfigFile(Stream _stream, string _fileListName, string _password)
    {
        var configs = new Dictionary<string, Dictionary<string, string>>();
        // Rewinds first, so a stream that was just filled and left at its end is still read from
        // the start.
        _stream.Position = 0;
        using (ZipFile zip = new ZipFile(_stream, true))
        {
            zip.Password = _password;
            // The list maps a folder prefix to file paths, and only each path's file name is used,
            // appended to the prefix with no separator added. For example, {"Cfg/": ["a/x.json"]}
            // reads entry "Cfg/x.json" into configs["Cfg/"]["x.json"]. Two paths with the same
            // file name overwrite each other.
            var fileList = JsonHelper.FromJson<Dictionary<string, string[]>>(ReadEntry(zip, _fileListName));
            foreach (var folder in fileList)
            {
                var files = new Dictionary<string, string>();
                foreach (string file in folder.Value)
                {
                    string name = Path.GetFileName(file);
                    files[name] = ReadEntry(zip, folder.Key + name);
                }
                configs[folder.Key] = files;
            }
        }
        return configs;
    }

    private static string ReadEntry(ZipFile _zip, string _name)
    {
        // Nothing here or in UnzipConfigFile catches errors, so a failure propagates to the
        // caller, unlike UnzipFile.
        using (StreamReader reader = new StreamReader(_zip.GetInputStream(_zip.GetEntry(_name))))
        {
            return reader.ReadToEnd();
        }
    }
}
