/*
 * AChannel is the base of the network channels. The constructor takes an id from IdGenerater and
 * fixes the owning AService and ChannelType. Subclasses report data and failures through OnRead
 * and OnError, which invoke whatever handlers subscribed to the two events. Dispose acts once and
 * removes the channel from its service by Id. Send and Disconnect throw unless a subclass
 * overrides them.
 */
using System;
using System.IO;
using System.Net;

public abstract class AChannel : IDisposable
{
	public long Id { get; private set; }

	public bool IsDisposed { get; private set; }

	public ChannelType ChannelType { get; private set; }

	public AService Service { get; private set; }

	public abstract string Stream { get; }

	public int Error { get; set; }

	public IPEndPoint RemoteAddress { get; protected set; }

	/// <summary>
	/// The backing delegates are private, so only OnRead and OnError can invoke the handlers.
	/// </summary>
	private Action<AChannel, int> errorCallback;

	public event Action<AChannel, int> ErrorCallback
	{
		add
		{
			this.errorCallback += value;
		}
		remove
		{
			this.errorCallback -= value;
		}
	}

	private Action<MemoryStream> readCallback;

	public event Action<MemoryStream> ReadCallback
	{
		add
		{
			this.readCallback += value;
		}
		remove
		{
			this.readCallback -= value;
		}
	}

	protected AChannel(AService service, ChannelType channelType)
	{
		this.Id = IdGenerater.GenerateId();
		this.ChannelType = channelType;
		this.Service = service;
	}

	protected void OnRead(MemoryStream memoryStream)
	{
		this.readCallback?.Invoke(memoryStream);
	}

	protected void OnError(int e)
	{
		// Error is stored before the callback, so handlers can read it from the channel.
		this.Error = e;
		this.errorCallback?.Invoke(this, e);
	}

	/// <summary>
	/// Channels without a connection (HTTP) have nothing to start.
	/// </summary>
	public virtual void Start()
	{
	}

	public virtual bool GetConnected()
	{
		return false;
	}

	public virtual void Send(string message)
	{
		throw new NotSupportedException($"{this.GetType().Name} does not send messages");
	}

	public virtual void Disconnect()
	{
		throw new NotSupportedException($"{this.GetType().Name} has no connection");
	}

	public virtual void Dispose()
	{
		if (this.IsDisposed)
		{
			// A second Dispose returns here, so Service.Remove runs once.
			return;
		}
		this.IsDisposed = true;
		this.Service.Remove(this.Id);
	}
}
