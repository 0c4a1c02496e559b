/*
 * Carries text messages over a ClientWebSocket as an AChannel of WService. Start queues the
 * connect; once it succeeds, a receive loop assembles each message from 8192-byte reads and hands
 * it to OnRead through the service's Post, and failures reach OnError the same way. Send and
 * Disconnect chain onto the task Start set, so connect, sends and close run in call order. Dispose
 * cancels pending socket calls and aborts the socket, and each posted callback first checks
 * IsDisposed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class WChannel : AChannel
{
	private readonly ClientWebSocket webSocket;

	private readonly Uri uri;

	private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

	// Connect, sends and close run one after another in this chain.
	private readonly object sendLock = new object();
	private Task sendTask = Task.CompletedTask;

	private string lastMessage;

	public WChannel(ClientWebSocket webSocket, WService service, Uri uri) : base(service, ChannelType.Connect)
	{
		this.webSocket = webSocket;
		this.uri = uri;
		IPAddress ip;
		// RemoteAddress is set only when the host is a literal IP; with a host name it keeps
		// whatever the base class gave it.
		if (IPAddress.TryParse(uri.Host, out ip))
		{
			this.RemoteAddress = new IPEndPoint(ip, uri.Port);
		}
	}

	/// <summary>
	/// The last message received.
	/// </summary>
	public override string Stream
	{
		get
		{
			return this.lastMessage;
		}
	}

	private WService GetService()
	{
		return (WService)this.Service;
	}

	public override bool GetConnected()
	{
		return this.webSocket.State == WebSocketState.Open;
	}

	public override void Start()
	{
		lock (this.sendLock)
		{
			this.sendTask = this.ConnectAsync();
		}
	}

	private async Task ConnectAsync()
	{
		try
		{
			await this.webSocket.ConnectAsync(this.uri, this.cancellation.Token);
		}
		catch (Exception)
		{
			this.PostError(ErrorCode.ERR_WebSocketConnectError);
			return;
		}
		// The receive loop is started without being awaited, so ConnectAsync finishes and the
		// sends queued behind it can run.
		_ = this.ReceiveAsync();
	}

	private async Task ReceiveAsync()
	{
		byte[] buffer = new byte[8192];
		try
		{
			while (true)
			{
				// A fresh stream per message, because the posted callback reads it later while the
				// loop is already filling the next one.
				MemoryStream stream = new MemoryStream();
				WebSocketReceiveResult result;
				do
				{
					result = await this.webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), this.cancellation.Token);
					// Messages above 8192 bytes arrive in several reads, e.g. 20000 bytes as 8192,
					// 8192 and 3616.
					stream.Write(buffer, 0, result.Count);
				}
				while (!result.EndOfMessage);

				if (result.MessageType == WebSocketMessageType.Close)
				{
					// CloseReceived means the peer started the close, so this reply completes the
					// handshake before the error is posted.
					if (this.webSocket.State == WebSocketState.CloseReceived)
					{
						await this.webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", this.cancellation.Token);
					}
					this.PostError(ErrorCode.ERR_WebSocketClosed);
					return;
				}

				stream.Seek(0, SeekOrigin.Begin);
				this.Post(() =>
				{
					// GetBuffer can be longer than the data, so only Length bytes are decoded.
					this.lastMessage = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
					this.OnRead(stream);
				});
			}
		}
		catch (Exception)
		{
			this.PostError(ErrorCode.ERR_WebSocketRecvError);
		}
	}

	public override void Send(string message)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(message);
		lock (this.sendLock)
		{
			this.sendTask = this.SendAfter(this.sendTask, bytes);
		}
	}

	private async Task SendAfter(Task previous, byte[] bytes)
	{
		await previous;
		// Sends queued after a close or a failed connect are dropped without an error.
		if (this.IsDisposed || this.webSocket.State != WebSocketState.Open)
		{
			return;
		}
		try
		{
			await this.webSocket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, this.cancellation.Token);
		}
		catch (Exception)
		{
			this.PostError(ErrorCode.ERR_WebSocketSendError);
		}
	}

	/// <summary>
	/// Starts the close handshake after the queued sends; when it ends the error callback gets
	/// ERR_WebSocketClosed.
	/// </summary>
	public override void Disconnect()
	{
		lock (this.sendLock)
		{
			this.sendTask = this.CloseAfter(this.sendTask);
		}
	}

	private async Task CloseAfter(Task previous)
	{
		await previous;
		if (this.IsDisposed || this.webSocket.State != WebSocketState.Open)
		{
			return;
		}
		try
		{
			await this.webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", this.cancellation.Token);
		}
		catch (Exception)
		{
			this.PostError(ErrorCode.ERR_WebSocketSendError);
		}
	}

	private void Post(Action action)
	{
		this.GetService().Post(() =>
		{
			if (!this.IsDisposed)
			{
				action();
			}
		});
	}

	private void PostError(int error)
	{
		this.Post(() => this.OnError(error));
	}

	public override void Dispose()
	{
		if (this.IsDisposed)
		{
			return;
		}
		base.Dispose();
		this.cancellation.Cancel();
		this.webSocket.Abort();
		this.webSocket.Dispose();
	}
}
