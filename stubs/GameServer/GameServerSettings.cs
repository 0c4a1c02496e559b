// Stand-in for the game's server settings: port, PackProto tokens, hot update folder and the ServerDataDict it hands out.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;

public sealed class GameServerSettings
{
    public int Port;
    public string ServerToken;
    public string ClientToken;
    // Full path; server.json names it relative to its own folder.
    public string ResourceFolder;
    // ServerDataDict JSON, as query_login_server hands it out in data_dict.
    public string DataDictJson;

    public static GameServerSettings Load(string path)
    {
        string fullPath = Path.GetFullPath(path);
        JsonNode root = JsonNode.Parse(File.ReadAllText(fullPath));
        string folder = (string)root["resource_folder"] ?? "";
        return new GameServerSettings
        {
            Port = (int)root["port"],
            ServerToken = (string)root["server_token"],
            ClientToken = (string)root["client_token"],
            ResourceFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(fullPath), folder)),
            DataDictJson = root["data_dict"].ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }),
        };
    }
}
