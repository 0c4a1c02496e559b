/*
 * Base contract for network services that open, find and remove channels by id, are polled through
 * Update, and announce accepted channels to AcceptCallback subscribers through OnAccept.
 */
using System;
using System.Collections.Generic;
using System.Net;

public abstract class AService
{
	private Action<AChannel> acceptCallback;
	public event Action<AChannel> AcceptCallback
	{
		add
		{
			this.acceptCallback += value;
		}
		remove
		{
			this.acceptCallback -= value;
		}
	}

	protected void OnAccept(AChannel channel)
	{
		this.acceptCallback.Invoke(channel);
	}

	public abstract AChannel GetChannel(long id);
	public abstract AChannel ConnectChannel(IPEndPoint ipEndPoint);
	public abstract AChannel ConnectChannel(string address);
    /// <summary>
    /// HttpClents opens its channel through this header overload.
    /// </summary>
    public abstract AChannel ConnectChannel(Dictionary<string, string> headers);
    public abstract void Remove(long channelId);
	public abstract void Update();
}
