/*
 * Creates HChannel instances and tracks them by Id. Each ConnectChannel builds a fresh handler,
 * cookie container and HttpClient, so channels never share cookies. The address and endpoint
 * overloads ignore their argument and create a channel with no extra headers. Remove disposes the
 * channel it drops, and Update does nothing because HTTP needs no polling.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Microsoft.IO;

	public class HService: AService
	{
		private readonly Dictionary<long, HChannel> channels = new Dictionary<long, HChannel>();
		public RecyclableMemoryStreamManager MemoryStreamManager = new RecyclableMemoryStreamManager();

		//绑定网络管理器类
		public object Parent { get; set; }

		public override AChannel ConnectChannel(Dictionary<string, string> headers = null)
		{
			var cookieContainer = new CookieContainer();
			var handler = new HttpClientHandler();
			var httpClient = new HttpClient(handler);
			var channel = new HChannel(httpClient, this, cookieContainer, handler, headers);
			// Uses indexer assignment, so a channel with an existing Id replaces the old entry.
			this.channels[channel.Id] = channel;
			return channel;
		}

		public override AChannel ConnectChannel(string address) => this.ConnectChannel((Dictionary<string, string>)null);
		public override AChannel ConnectChannel(IPEndPoint ipEndPoint) => this.ConnectChannel((Dictionary<string, string>)null);

		public override AChannel GetChannel(long id)
		{
			HChannel channel;
			this.channels.TryGetValue(id, out channel);
			return channel;
		}

		public override void Remove(long id)
		{
			HChannel channel;
			if (!this.channels.TryGetValue(id, out channel))
			{
				return;
			}

			this.channels.Remove(id);
			channel.Dispose();
		}

		public override void Update()
		{
		}
	}
