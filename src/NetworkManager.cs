/*
 * Singleton that holds the active transport service, the Socket objects keyed by session id, and
 * one static HttpClents. CreateServer has to run before CreateSocket, because each socket takes
 * whatever Service is current. Update forwards frame ticks to the service. Dispose disposes every
 * socket and the HTTP client.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;
public class NetworkManager : Singleton<NetworkManager>
{
		protected AService Service;
		private readonly Dictionary<string, Socket> sockets = new Dictionary<string, Socket>();
        private static HttpClents httpClents;

        public int SocketCount
        {
            get
            {
                return this.sockets.Count;
            }
        }
		public virtual void Remove(string id)
		{
		    Socket socket;
		    if (!this.sockets.TryGetValue(id, out socket))
		    {
		        return;
		    }
		    // The entry is removed before disposing. Socket.Dispose calls back into Remove, which
		    // then finds nothing and returns.
		    this.sockets.Remove(id);
		    socket.Dispose();
		}

        public Socket GetSocket(string id)
        {
            Socket socket;
            this.sockets.TryGetValue(id, out socket);
            return socket;
        }

        public HttpClents GetHttp()
        {
            return httpClents;
        }
        public int IncreaseGrowingSeed()
        {
            // Post-increment, so it returns the value before it is raised by one.
            return APP.GrowingManager.ClientCountId++;
        }
        public void SetUID(string uid)
        {
            APP.GrowingManager.ClientUID = uid;
        }

        public void CreateServer(string protocol)
        {
            // A new service is made only when none exists, or when WebSocket is asked for while
            // the current one is not a WService. Asking for Http while a WService exists keeps the
            // WService. An unknown protocol name makes Enum.Parse throw.
            if(Service==null || protocol == "WebSocket" && !(Service is WService))
            {
                switch ((NetworkProtocol)Enum.Parse(typeof(NetworkProtocol), protocol))
                {
                    case NetworkProtocol.WebSocket:
                        Service = new WService()
                        { Parent = this};
                        break;
                    case NetworkProtocol.Http:
                        Service = new HService()
                        { Parent = this };
                        break;
                }
            }
        }
        public Socket CreateSocket(string address, string sessionId)
        {
            Socket socket = new Socket(address, sessionId, Service);
            // Add throws if the session id is already registered.
            this.sockets.Add(sessionId, socket);
            return socket;
        }
        public HttpClents CreateHttp(string headersKey = null, string headersValue = null)
        {
            Dictionary<string, string> headers = null;
            if (null != headersKey && null != headersValue)
            {
                headers = new Dictionary<string, string>();
                headers.Add(headersKey, headersValue);
            }

            // Reuses the current service if it is an HService; otherwise it builds a separate
            // HService owned by this manager.
            httpClents = new HttpClents(Service as HService ?? new HService { Parent = this }, headers);
            return httpClents;
        }

        public string Encrypt(string key, string str)
        {
            // The same string is passed as both the AES key and the IV.
            return AesHelper.AESEncrypt(str, key, key);
        }
        public void Update()
		{
			if(Service == null)
			{
				return;
			}
			Service.Update();
		}

        public override void Dispose()
        {
            if(this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            // Iterates a copy because each Socket.Dispose removes itself from the dictionary.
            foreach (Socket socket in this.sockets.Values.ToArray())
            {
                socket.Dispose();
            }

            if (httpClents != null)
            {
                httpClents.Dispose();
            }
        }
}
