/*
 * Tests the Lua-facing network layer against a local GameServer. Net starts the game and the
 * server, runs frames while polling a condition, and finds the last Lua callback log line that
 * carries a mark. Each request carries a fresh GUID mark, so replies to different calls can be
 * told apart in the shared log. The tests cover headers, cookies and bodies reaching Lua, and
 * error replies and timeouts going to the error callback after the URL. They also cover WebSocket
 * signing, reuse of the auth session, sockets removed on disconnect or failed connect, and the AES
 * Encrypt helper.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Shared by the network and hot update tests: the started game on its frame thread, and waits.</summary>
public static class Net
{
    /// <summary>
    /// The game starts first, so the server comes up for a game that is already running. The caller
    /// owns the returned server and disposes it.
    /// </summary>
    public static GameServer StartGameAndServer()
    {
        Game.Start();
        return GameServer.Start();
    }

    /// <summary>
    /// Each round checks the condition, then runs one frame and sleeps 10 ms so that background
    /// network work can progress. A final check follows the last frame, so frames=500 gives up to
    /// 500 frames and 501 checks.
    /// </summary>
    public static bool Until(Func<bool> condition, int frames = 500)
    {
        for (int i = 0; i < frames; i++)
        {
            if (condition())
            {
                return true;
            }
            Game.Frames(1);
            Thread.Sleep(10);
        }
        return condition();
    }

    // The text the Lua callback logged last with mark in it, without the callback's name.
    public static string Logged(string callback, string mark)
    {
        // For example, the line "[lua] cb {json}" with callback cb gives "{json}". The newest
        // matching line wins, and the result is null when no line matches.
        string prefix = "[lua] " + callback + " ";
        string line;
        lock (Game.Log) line = Game.Log.LastOrDefault(l => l.StartsWith(prefix) && l.Contains(mark));
        return line == null ? null : line.Substring(prefix.Length);
    }
}

public class NetworkTests
{
    /// <summary>
    /// The Lua callback names that begin the logged lines for an HTTP success, an HTTP error and a
    /// WebSocket message.
    /// </summary>
    const string Ok = "callback_http_network_message_response";
    const string Failed = "callback_http_network_error_response";
    const string Message = "callback_websocket_network_message_response";

    static JsonNode Reply(string mark)
    {
        // Waits for a success line carrying the mark, then parses the text after the callback name
        // as the echo endpoint's JSON reply.
        Assert.True(Net.Until(() => Net.Logged(Ok, mark) != null), "no reply for " + mark);
        return JsonNode.Parse(Net.Logged(Ok, mark));
    }

    [Fact]
    public void LuaHttpRequestsCarryHeaderAndCookiesAndRepliesReachLua()
    {
        using (GameServer server = Net.StartGameAndServer())
        {
            string url = server.Url;
            string mark = Guid.NewGuid().ToString("N");
            // The http object is kept in a Lua global for later chunks. The header name and value
            // given to CreateHttp should appear on every request it sends.
            Game.Lua($@"local nm = Singleton_NetworkManager.GetInstance()
                nm:CreateServer('Http')
                http = nm:CreateHttp('X-Game-Token', 'token{mark}')
                http:GetContentAsync('{url}echo?m={mark}1')
                return ''");
            JsonNode get = Reply(mark + "1");
            Assert.Equal("GET", (string)get["method"]);
            Assert.Equal(mark + "1", (string)get["query"]["m"]);
            Assert.Equal("token" + mark, (string)get["headers"]["X-Game-Token"]);

            Game.Lua($@"http:PostContent('{url}echo?m={mark}2', [[{{""data"":""a b&c""}}]]) return ''");
            JsonNode post = Reply(mark + "2");
            Assert.Equal("POST", (string)post["method"]);
            // PostContent sends the JSON's fields as form data, so {"data":"a b&c"} becomes
            // data=a+b%26c.
            Assert.Equal("data=a+b%26c", (string)post["body"]);
            // The POST sends back the echo cookie that the GET reply set.
            Assert.Equal("echo=" + (string)get["cookie"], (string)post["headers"]["Cookie"]);
            Assert.Equal("token" + mark, (string)post["headers"]["X-Game-Token"]);

            Game.Lua($@"http:PostImmediateContent('{url}echo?m={mark}3', [[{{""sign"":""s"",""tp"":1}}]]) return ''");
            JsonNode raw = Reply(mark + "3");
            // PostImmediateContent sends the JSON text unchanged, yet labels it form-urlencoded.
            Assert.Equal("{\"sign\":\"s\",\"tp\":1}", (string)raw["body"]);
            Assert.Equal("application/x-www-form-urlencoded", (string)raw["headers"]["Content-Type"]);
            // GetCookie returns the echo cookie stored for the URL, the same value the server saw.
            Assert.Equal((string)raw["cookie"], Game.Lua($"return http:GetCookie('echo', '{url}')"));

            // The C#-only calls answer nothing to Lua on success; the cookie they bring back shows they went.
            Game.Lua($@"http:GetCSharpContentAsync('{url}echo') return ''");
            // A success here answers nothing to Lua, so the test polls until the stored cookie
            // changes.
            Assert.True(Net.Until(() => Game.Lua($"return http:GetCookie('echo', '{url}')") != (string)raw["cookie"]));
        }
    }

    [Fact]
    public void HttpErrorRepliesAndExceptionsGoToTheLuaErrorCallbackAfterTheUrl()
    {
        using (GameServer server = Net.StartGameAndServer())
        {
            string url = server.Url;
            string mark = Guid.NewGuid().ToString("N");
            // A timeout of 1 against a 3-second delay makes the last request end in a
            // cancellation. The other requests hit the 500 page and the empty reply.
            Game.Lua($@"local nm = Singleton_NetworkManager.GetInstance()
                nm:CreateServer('Http')
                http = nm:CreateHttp()
                http:SetHttpTimeOut(1)
                http:GetContentAsync('{url}error_500?a={mark}')
                http:PostContent('{url}empty?b={mark}', [[{{""data"":""x""}}]])
                http:PostCSharpContentAsync('{url}error_500?c={mark}', [[{{""data"":""x""}}]])
                http:PostImmediateContent('{url}delay?seconds=3&d={mark}', 'x')
                return ''");
            // The delayed request is the last to fail, so the test waits for it before checking
            // the others.
            Assert.True(Net.Until(() => Net.Logged(Failed, "d=" + mark) != null));
            // Each error line is the URL followed directly by the error: the 500 page's HTML,
            // nothing for the empty reply, or the exception type for the timeout.
            Assert.StartsWith($"{url}error_500?a={mark}<html>", Net.Logged(Failed, "a=" + mark));
            Assert.Equal($"{url}empty?b={mark}", Net.Logged(Failed, "b=" + mark));
            // The C#-only post still reports its failure to the Lua error callback.
            Assert.StartsWith($"{url}error_500?c={mark}<html>", Net.Logged(Failed, "c=" + mark));
            Assert.StartsWith($"{url}delay?seconds=3&d={mark}System.Threading.Tasks.TaskCanceledException", Net.Logged(Failed, "d=" + mark));
            // No success line carries the mark, so every request went only to the error callback.
            Assert.Null(Net.Logged(Ok, mark));
        }
    }

    [Fact]
    public void LuaWebSocketSignsMessagesKeepsTheAuthSessionAndDisconnects()
    {
        using (GameServer server = Net.StartGameAndServer())
        {
            string id = Guid.NewGuid().ToString("N");
            // The socket is registered under id, and the client and server tokens are set before
            // Connect. An HTTP echo request with the same id is sent alongside.
            Game.Lua($@"local nm = Singleton_NetworkManager.GetInstance()
                nm:CreateServer('WebSocket')
                sock = nm:CreateSocket('127.0.0.1:{server.Port}', '{id}')
                sock:SetClientSvrToken('{server.Settings.ClientToken}', '{server.Settings.ServerToken}')
                sock:Connect()
                nm:CreateServer('Http')
                nm:CreateHttp():GetContentAsync('{server.Url}echo?m={id}')
                return ''");
            Assert.True(Net.Until(() => Game.Lua("return tostring(sock:isConnected())") == "true"));
            Assert.Equal(id, (string)Reply(id)["query"]["m"]);
            // Auth is sent first so that its reply brings a session; the ping goes out as a plain
            // text frame.
            Game.Lua($@"sock:Send([[{{""F"":""Auth"",""D"":{{""id"":""{id}""}}}}]]) sock:Ping('ping') return ''");
            Assert.True(Net.Until(() => Net.Logged(Message, "\"Auth\"") != null && Game.Logged("[lua] callback_network_pong pong")));
            // The session returned in the Auth reply is reused by the next message.
            string session = (string)JsonNode.Parse(Net.Logged(Message, "\"Auth\""))["D"]["session"];

            Game.Lua($@"sock:Send([[{{""F"":""Echo"",""D"":{{""id"":""{id}""}}}}]]) return ''");
            Assert.True(Net.Until(() => Net.Logged(Message, "Echo") != null));
            Assert.Equal($"{{\"F\":\"Echo\",\"D\":{{\"id\":\"{id}\"}}}}", Net.Logged(Message, "Echo"));
            JsonNode[] sent = server.WebSocketRequests.Where(r => r.Contains(id)).Select(r => JsonNode.Parse(r)).ToArray();
            // The server recorded the two messages carrying id in order: proId 1 and 2, the first
            // with an empty session and the second with the Auth session.
            Assert.Equal(new[] { 1, 2 }, sent.Select(r => (int)r["proId"]));
            Assert.Equal(new[] { "", session }, sent.Select(r => (string)r["session"]));
            Assert.Contains("ping", server.WebSocketRequests);

            Game.Lua("sock:Disconnect() return ''");
            // After Disconnect, the socket is removed, so GetSocket gives nil and tostring gives
            // "nil".
            Assert.True(Net.Until(() => Game.Lua($"return tostring(Singleton_NetworkManager.GetInstance():GetSocket('{id}'))") == "nil"));
            Assert.True(Game.Logged($"session dispose: {id} ErrorCode: {ErrorCode.ERR_WebSocketClosed}"));

            // Encrypt returns hex text. The test decrypts it with AES-CBC using the key as the IV
            // too, then trims the zero padding.
            string secret = Game.Lua("return Singleton_NetworkManager.GetInstance():Encrypt('0123456789abcdef', 'hello')");
            using (Aes aes = Aes.Create())
            {
                aes.Key = aes.IV = Encoding.UTF8.GetBytes("0123456789abcdef");
                byte[] plain = aes.DecryptCbc(Convert.FromHexString(secret), aes.IV, PaddingMode.Zeros);
                Assert.Equal("hello", Encoding.UTF8.GetString(plain).TrimEnd('\0'));
            }
        }
    }

    [Fact]
    public void WebSocketDropsBadlySignedRepliesAndRemovesSocketsThatFail()
    {
        string id = Guid.NewGuid().ToString("N");
        string lost = Guid.NewGuid().ToString("N");
        using (GameServer server = Net.StartGameAndServer())
        {
            Game.Lua($@"local nm = Singleton_NetworkManager.GetInstance()
                nm:CreateServer('WebSocket')
                sock = nm:CreateSocket('127.0.0.1:{server.Port}', '{id}')
                sock:SetClientSvrToken('{server.Settings.ClientToken}', 'not-the-server-token')
                sock:Connect()
                nm:CreateServer('Http')
                nm:CreateHttp():GetContentAsync('{server.Url}echo?m={id}')
                return ''");
            // The connect and the HTTP echo still work, because only the server token is wrong.
            Assert.True(Net.Until(() => Game.Lua("return tostring(sock:isConnected())") == "true"));
            Assert.Equal(id, (string)Reply(id)["query"]["m"]);
            Game.Lua($@"sock:Send([[{{""F"":""Echo"",""D"":""{id}""}}]]) return ''");
            // With the wrong server token, the reply's signature does not verify. A mismatch is
            // logged, and no message callback carries the id.
            Assert.True(Net.Until(() => Game.Logged("message sign inconsistency")));
            Assert.Null(Net.Logged(Message, id));

            // The server going away ends the channel, and the socket goes with it.
            server.Dispose();
            // The server was stopped inside the block, so the test waits for the closed channel to
            // remove the socket.
            Assert.True(Net.Until(() => Game.Lua($"return tostring(Singleton_NetworkManager.GetInstance():GetSocket('{id}'))") == "nil"));
        }

        // Nothing listens now: the connect error removes the socket.
        Game.Lua($@"local nm = Singleton_NetworkManager.GetInstance()
            lost = nm:CreateSocket('127.0.0.1:{GameServerSettingsPort()}', '{lost}')
            lost:Connect()
            return ''");
        // Nothing listens on the settings port any more, so Connect fails with
        // ERR_WebSocketConnectError and the socket is disposed.
        Assert.True(Net.Until(() => Game.Logged($"session dispose: {lost} ErrorCode: {ErrorCode.ERR_WebSocketConnectError}")));
        Assert.Equal("nil", Game.Lua($"return tostring(Singleton_NetworkManager.GetInstance():GetSocket('{lost}'))"));
    }

    static int GameServerSettingsPort()
    {
        // Reads the port from the server.json in the test output folder, which is used here to
        // reach a port with no server running.
        return GameServerSettings.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "server.json")).Port;
    }
}
