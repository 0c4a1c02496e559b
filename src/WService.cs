/*
 * Opens WebSocket client channels and keeps them by channel id, so that GetChannel and Remove can
 * find them later, and Remove also disposes the channel. Post may be called from any thread
 * because it only adds to the concurrent queue, and its actions run only inside Update.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;

public class WService : AService
{
	private readonly Dictionary<long, WChannel> channels = new Dictionary<long, WChannel>();

	// Work posted by the socket threads; Update runs it on the main thread.
	private readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

	//绑定网络管理器类
	public object Parent { get; set; }

	/// <summary>
	/// address is a ws:// or wss:// url, or "host:port" (taken as ws://host:port/).
	/// </summary>
	public override AChannel ConnectChannel(string address)
	{
		if (!address.Contains("://"))
		{
			address = "ws://" + address;
		}
		WChannel channel = new WChannel(new ClientWebSocket(), this, new Uri(address));
		this.channels[channel.Id] = channel;
		return channel;
	}

	public override AChannel ConnectChannel(IPEndPoint ipEndPoint)
	{
		return this.ConnectChannel($"ws://{ipEndPoint}/");
	}

	public override AChannel ConnectChannel(Dictionary<string, string> headers)
	{
		throw new NotSupportedException("a WebSocket channel needs an address");
	}

	public override AChannel GetChannel(long id)
	{
		WChannel channel;
		this.channels.TryGetValue(id, out channel);
		return channel;
	}

	public override void Remove(long id)
	{
		WChannel channel;
		// An unknown id does nothing, so a second Remove of the same id returns quietly.
		if (!this.channels.TryGetValue(id, out channel))
		{
			return;
		}
		this.channels.Remove(id);
		channel.Dispose();
	}

	public void Post(Action action)
	{
		this.queue.Enqueue(action);
	}

	public override void Update()
	{
		Action action;
		// The loop drains until the queue is empty, so actions posted while it runs also execute
		// in this same call.
		while (this.queue.TryDequeue(out action))
		{
			action();
		}
	}
}
