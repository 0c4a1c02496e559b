using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// The player build's packing step: turns the bundle sources under Assets/ into the StreamingAssets
/// folder the game reads, over the files of an earlier start (saves and hot-update files stay). A folder named like a bundle ("StreamingAssets", "*.ab") becomes one zip
/// file, the Lua scripts become luas_lua.ab, the configs become the password zip cfg.zip, and
/// everything else is copied.
/// </summary>
public static class Packer
{
    public const string ConfigZipPassword = "CONFIG_ZIP_PASSWORD";

    public static void Pack(string assetsPath, string streamingAssetsPath)
    {
        Directory.CreateDirectory(streamingAssetsPath);
        string sources = Path.Combine(assetsPath, "StreamingAssets");
        foreach (string dir in Directory.GetDirectories(sources, "*", SearchOption.AllDirectories))
        {
            string name = Path.GetFileName(dir);
            if (name == "StreamingAssets" || name.EndsWith(".ab"))
            {
                ZipFolder(dir, Path.Combine(streamingAssetsPath, Path.GetRelativePath(sources, dir)), "assets/", "");
            }
        }
        foreach (string file in Directory.GetFiles(sources, "*", SearchOption.AllDirectories))
        {
            string relative = Path.GetRelativePath(sources, file);
            if (!relative.Contains(".ab" + Path.DirectorySeparatorChar) && !relative.StartsWith("StreamingAssets" + Path.DirectorySeparatorChar))
            {
                Copy(file, Path.Combine(streamingAssetsPath, relative));
            }
        }
        string luas = Path.Combine(assetsPath, "Logic", "Luas");
        ZipFolder(luas, Path.Combine(streamingAssetsPath, "luas_lua.ab"), "assets/luas/", ".txt");

        string config = Path.Combine(assetsPath, "Logic", "Config");
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(streamingAssetsPath, "cfg.zip"))))
        {
            zip.Password = ConfigZipPassword;
            foreach (string file in Directory.GetFiles(config, "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(config, file).Replace('\\', '/');
                string entry = relative == "file_list.json" ? relative : "Config/" + relative;
                zip.PutNextEntry(new ZipEntry(entry));
                byte[] data = File.ReadAllBytes(file);
                zip.Write(data, 0, data.Length);
                Copy(file, Path.Combine(streamingAssetsPath, "Config", relative));
            }
        }
    }

    private static void ZipFolder(string folder, string zipPath, string prefix, string suffix)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
        File.Delete(zipPath);
        using (ZipArchive zip = System.IO.Compression.ZipFile.Open(zipPath, ZipArchiveMode.Create))
        {
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string entry = prefix + Path.GetRelativePath(folder, file).Replace('\\', '/') + suffix;
                zip.CreateEntryFromFile(file, entry);
            }
        }
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        File.Copy(from, to, true);
    }
}
