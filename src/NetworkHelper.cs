using System.Net;

	public static class NetworkHelper
	{
		/// <summary>
		/// 返回 <see cref="IPEndPoint" /> 表示的网络终结点。
		/// </summary>
		/// <param name="host">IP地址, 可以使用IP6.</param>
		/// <param name="port">端口.</param>
		public static IPEndPoint ToIPEndPoint(string host, int port)
		{
			return new IPEndPoint(IPAddress.Parse(host), port);
		}

		/// <summary>
		/// 返回 <see cref="IPEndPoint" /> 表示的网络终结点。
		/// </summary>
		/// <param name="address">格式: 127.0.0.1:10000.</param>
		public static IPEndPoint ToIPEndPoint(string address)
		{
			int index = address.LastIndexOf(':');
			string host = address.Substring(0, index);
			string p = address.Substring(index + 1);

			int port = int.Parse(p);
			return ToIPEndPoint(host, port);
		}
	}
