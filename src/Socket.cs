/*
 * Session wrapper around an AChannel taken from the shared service. Connect creates and starts the
 * channel, then hooks the error and read callbacks, so every channel member needs Connect first.
 * Send wraps each message with PackProto and raises proId. Incoming data goes through Run, which
 * passes heartbeats straight on, checks the signature, and keeps the session from a successful
 * Auth or Reconnect. It then hands the message to Lua. The tokens are static and shared by all
 * sockets.
 */
using System.Net;
using UnityEngine;
using LuaInterface;

using System;
using System.IO;

    public class Socket : IDisposable
    {
        public string Id { get; set; }
        private bool IsDisposed;
        private AChannel channel;
        protected AService Service;

        /// <summary>
        /// Static, so SetClientSvrToken on any socket changes the tokens for every socket.
        /// </summary>
        private static string ClientToken = "";
        private static string SvrToken = "";

        private string session = "";
        /// <summary>
        /// Post-incremented in Send, so the first message carries 1 and the next carries 2.
        /// </summary>
        private int proId = 1;

        private string address;

        public Socket(string address, string sessionId, AService Service)
        {
            this.address = address;
            this.Service = Service;
            this.Id = sessionId;
        }

        public void SetClientSvrToken(string clientToken, string svrToken)
        {
            ClientToken = clientToken;
            SvrToken = svrToken;
        }

        public NetworkManager Network
        {
            get
            {
                return NetworkManager.GetInstance();
            }
        }


        public int Error
        {
            get
            {
                return this.channel.Error;
            }
            set
            {
                this.channel.Error = value;
            }
        }

        public void Dispose()
        {
            if (this.IsDisposed)
                return;
            this.IsDisposed = true;
            // Removal from the manager comes first. Its call back into Dispose returns at once
            // because IsDisposed is already true.
            this.Network.Remove(this.Id);
            int error = this.channel.Error;
            if (this.channel.Error != 0)
            {
                Debug.Log(string.Format("session dispose: {0} ErrorCode: {1}, please see ErrorCode.cs!", this.Id, error));
            }
            this.channel.Dispose();
        }

        public void Start()
        {
            this.channel.Start();
        }

        public IPEndPoint RemoteAddress
        {
            get
            {
                return this.channel.RemoteAddress;
            }
        }

        public ChannelType ChannelType
        {
            get
            {
                return this.channel.ChannelType;
            }
        }
        public string Stream
        {
            get
            {
                return this.channel.Stream;
            }
        }

        public bool isConnected()
        {
            return channel.GetConnected();
        }

        public void Connect()
        {
            // The address is passed through, though HService ignores it.
            channel = Service.ConnectChannel(address);
            Start();

            // On a channel error the manager drops and disposes this socket.
            channel.ErrorCallback += (c, e) => {Network.Remove(Id); };
            channel.ReadCallback += OnRead;
        }
        public void Disconnect()
        {
            channel.Disconnect();
        }
        //c#为主被调动方
        public void OnRead(MemoryStream memoryStream)
        {
            // Exceptions are logged here, so a bad message does not reach the channel's read path.
            try
            {
                Run(memoryStream);
            }
            catch (Exception e)
            {
                LuaInterface.Debugger.LogError(e);
            }
        }

        private void Run(MemoryStream memoryStream)
        {
            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // only Length bytes are decoded.
            string strMsg = System.Text.Encoding.UTF8.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
            Debug.Log("======Message_Callback===By:C#======：" + strMsg);
            //心跳包为string，处理特殊
            if (strMsg=="pong")
            {
                APP.EventManager.CallLuaFunc("callback_network_pong", strMsg);
                return;
            }
            //解包，校验数据是否为原符格式
            ResponseProtoStruct proto = JsonHelper.FromJson<ResponseProtoStruct>(strMsg);
            // A JSON message without a valid signature is logged and dropped.
            strMsg = PackProto.UnPack(proto, SvrToken);
            if (strMsg == null)
            {
                Debugger.LogError("message sign inconsistency");
                return;
            }
            //检查是否存在回自动登录消息
            LitJson.JsonData message = JsonHelper.FromJson(strMsg);
            if (message["F"].ToString() == "Auth" || message["F"].ToString() == "Reconnect")
            {
                // The session is stored only when E parses to 0. A value outside 0–255 makes
                // byte.Parse throw, and OnRead catches it.
                if(byte.Parse(message["E"].ToString())==(byte)0)
                {
                    session = message["D"]["session"].ToString();
                }
            }
            //传递数据到消息池
            APP.EventManager.CallLuaFunc("callback_websocket_network_message_response", strMsg);
        }
        public void Send(string stream)
        {
            Debug.Log("======Message_Send==stream=By:C#===：" + stream);
            // The current session and client token go into the signature, so messages sent before
            // Auth carry an empty session.
            string proto = PackProto.Pack(stream, proId++, session, ClientToken);
            channel.Send(proto);
            Debug.Log("======Message_Send==proto=By:C#===：" + proto);
        }
        public void Ping(string msg)
        {
            Debug.Log("======Ping=======");
            // Heartbeats go out raw, without the PackProto envelope or a proId.
            channel.Send(msg);
        }
    }
