/*
 * Keeps one web socket to the push service and the set of channels to join on it. Connect builds
 * the socket address from the game server URL and starts Run on a worker task. Run reads whole
 * text messages and hands each to HandleMessage through Dispatch: on the captured synchronisation
 * context if there was one, otherwise directly. On connection_established the socket id is stored,
 * the state becomes Connected and every remembered channel is subscribed; private channels first
 * get the authorizer's signature. Disconnect and the end of Run both clear _socket, and Run resets
 * the state only if its socket is still the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// The realtime client: a web socket to the push service at the game server's host
	/// (app/{key}), speaking the push protocol (connection_established, subscribe with the
	/// authorisation the game's server signs, channel events, ping/pong). The socket is read on a
	/// worker task; what it reports is handed to the thread that connected when that thread has a
	/// synchronisation context.
	/// </summary>
	class Pusher
	{
		internal static readonly ILogger Logger = LogManager.Instance.GetLogger("Pusher");

		private readonly IAuthorizer _authorizer;
		private readonly Dictionary<string, Channel> _channels = new Dictionary<string, Channel>();
		private ClientWebSocket _socket;
		private CancellationTokenSource _cancellation;
		/// <summary>
		/// Captured in Connect from the calling thread. When it is null, Dispatch runs handlers
		/// directly on the socket's worker task.
		/// </summary>
		private SynchronizationContext _context;

		public Pusher(IAuthorizer authorizer)
		{
			_authorizer = authorizer;
			State = ConnectionState.Initialized;
		}

		public event ConnectionStateChangedEventHandler ConnectionStateChanged;
		public event ErrorEventHandler Error;

		public ConnectionState State { get; private set; }

		public string SocketId { get; private set; }

		public void Connect(string applicationKey, string cluster)
		{
			// A second Connect while a connection is starting or open returns here, so it never
			// opens a second socket.
			if (State == ConnectionState.Connecting || State == ConnectionState.Connected)
			{
				return;
			}
			_context = SynchronizationContext.Current;
			var url = NetworkService.ServerUrl.Replace("https://", "wss://").Replace("http://", "ws://")
			          + "/app/" + Uri.EscapeDataString(applicationKey) + "?protocol=7&client=tornevik&cluster=" + Uri.EscapeDataString(cluster ?? string.Empty);
			var socket = new ClientWebSocket();
			var cancellation = new CancellationTokenSource();
			// Both fields are set before the task starts. Disconnect needs them to cancel it, and
			// Run compares against _socket to tell whether its socket is still current.
			_socket = socket;
			_cancellation = cancellation;
			SetState(ConnectionState.Connecting);
			Task.Run(() => Run(socket, new Uri(url), cancellation.Token));
		}

		public void Disconnect()
		{
			// _socket is cleared before cancelling. The Run task's final callback then finds a
			// different socket and does not set the state a second time.
			var socket = _socket;
			_socket = null;
			SocketId = null;
			if (socket == null)
			{
				return;
			}
			SetState(ConnectionState.Disconnecting);
			_cancellation.Cancel();
			socket.Abort();
			socket.Dispose();
			// Channels stay in _channels with IsSubscribed false, so the next
			// connection_established subscribes them again.
			foreach (var channel in _channels.Values)
			{
				channel.IsSubscribed = false;
			}
			SetState(ConnectionState.Disconnected);
		}

		public PrivateChannel CreatePrivateChannel(string channelName)
		{
			return new PrivateChannel(channelName, this);
		}

		public Channel CreateAndSubscribePrivateChannel(string channelName)
		{
			var channel = CreatePrivateChannel(channelName);
			SubscribeToChannel(channel, null);
			return channel;
		}

		/// <summary>
		/// Remembers the channel and joins it now if connected, else on the next connection; the
		/// callback gets the server's answer.
		/// </summary>
		public void SubscribeToChannel(Channel channel, Action<Error, Channel> callback)
		{
			channel.SubscriptionCallback = callback;
			// A channel with the same name replaces the earlier channel object in the map.
			_channels[channel.Name] = channel;
			if (State == ConnectionState.Connected)
			{
				Subscribe(channel);
			}
		}

		internal void Unsubscribe(Channel channel, bool forget)
		{
			// Only a channel the server has confirmed gets an unsubscribe message. A channel still
			// waiting for confirmation is just removed from the map when forget is true.
			if (channel.IsSubscribed)
			{
				Send(new PusherEvent("pusher:unsubscribe", null, JsonSerializer.Serialize(new { channel = channel.Name })));
				channel.IsSubscribed = false;
			}
			if (forget)
			{
				_channels.Remove(channel.Name);
			}
		}

		public void SendPing()
		{
			Send(new PusherEvent("pusher:ping", null, "{}"));
		}

		private void Subscribe(Channel channel)
		{
			if (channel.ChannelType == ChannelType.Public)
			{
				Send(new PusherEvent("pusher:subscribe", null, JsonSerializer.Serialize(new { channel = channel.Name })));
				return;
			}
			if (_authorizer == null)
			{
				FailSubscription(channel, new Error((int)ErrorCode.ChannelAuthorizerNotSet, "No authorizer for channel " + channel.Name));
				return;
			}
			// The authorizer may answer later. If the socket has closed by then, Send drops the
			// subscribe message.
			_authorizer.Authorize(channel.Name, SocketId, (auth, error) =>
			{
				if (error != null || auth == null)
				{
					FailSubscription(channel, error ?? new Error((int)ErrorCode.SubscriptionError, "Authorization refused for channel " + channel.Name));
					return;
				}
				Send(new PusherEvent("pusher:subscribe", null, JsonSerializer.Serialize(new { channel = channel.Name, auth = auth.Auth, channel_data = auth.ChannelData })));
			});
		}

		private void FailSubscription(Channel channel, Error error)
		{
			Logger.Warn("Subscription to {0} failed: {1}", channel.Name, error);
			// Once removed, a failed channel is not retried on later connections; only its
			// callback learns of the failure.
			_channels.Remove(channel.Name);
			channel.SubscriptionCallback?.Invoke(error, channel);
		}

		private void Send(PusherEvent message)
		{
			var socket = _socket;
			// Messages sent while not open are dropped, not queued. Remembered channels are still
			// joined by the resubscribe that runs on connection_established.
			if (socket == null || socket.State != WebSocketState.Open)
			{
				Logger.Debug("Not connected; dropping {0}", message.EventName);
				return;
			}
			var bytes = Encoding.UTF8.GetBytes(message.ToJson());
			socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, _cancellation.Token);
		}

		private async Task Run(ClientWebSocket socket, Uri url, CancellationToken cancellation)
		{
			try
			{
				await socket.ConnectAsync(url, cancellation);
				// A message larger than 16 KB arrives in several chunks. They are appended until
				// EndOfMessage and then parsed as one event.
				var buffer = new byte[16 * 1024];
				var message = new StringBuilder();
				while (socket.State == WebSocketState.Open)
				{
					var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancellation);
					if (result.MessageType == WebSocketMessageType.Close)
					{
						break;
					}
					message.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
					if (result.EndOfMessage)
					{
						var evt = PusherEvent.Parse(message.ToString());
						message.Clear();
						Dispatch(() => HandleMessage(evt));
					}
				}
			}
			catch (Exception ex)
			{
				// Cancelling from Disconnect ends the receive with an exception; that case raises
				// no Error.
				if (!cancellation.IsCancellationRequested)
				{
					Dispatch(() => Error?.Invoke(this, new PusherException("Connection to the push service failed: " + ex.Message, ErrorCode.ConnectionFailed, ex)));
				}
			}
			// Runs after a close frame, a socket failure or a cancellation alike.
			Dispatch(() =>
			{
				// Only the socket still in use changes the state; a replaced one ends quietly.
				if (_socket == socket)
				{
					_socket = null;
					SocketId = null;
					SetState(ConnectionState.Disconnected);
				}
			});
		}

		private void HandleMessage(PusherEvent evt)
		{
			switch (evt.EventName)
			{
				case "pusher:connection_established":
					using (var data = JsonDocument.Parse(evt.Data))
					{
						// The socket id is passed to the authorizer when it signs private
						// subscriptions, so it must be set before the resubscribe loop below.
						SocketId = data.RootElement.GetProperty("socket_id").GetString();
					}
					SetState(ConnectionState.Connected);
					// The loop walks a copy because FailSubscription removes entries while it
					// runs.
					foreach (var remembered in _channels.Values.ToList())
					{
						Subscribe(remembered);
					}
					break;
				case "pusher_internal:subscription_succeeded":
					Channel subscribed;
					// A confirmation for a channel that is no longer in the map is ignored.
					if (evt.ChannelName != null && _channels.TryGetValue(evt.ChannelName, out subscribed))
					{
						subscribed.IsSubscribed = true;
						subscribed.SubscriptionCallback?.Invoke(null, subscribed);
					}
					break;
				case "pusher:error":
					Error?.Invoke(this, new PusherException("Push service error: " + evt.Data, ErrorCode.Unkown));
					break;
				case PongEvent.EventName:
					Logger.Trace("Pong from the push service");
					break;
				default:
					Channel channel;
					// Events for channels that are not in the map are dropped.
					if (evt.ChannelName != null && _channels.TryGetValue(evt.ChannelName, out channel))
					{
						channel.EmitEvent(evt.EventName, evt.Data);
					}
					break;
			}
		}

		private void Dispatch(Action action)
		{
			if (_context != null)
			{
				// Post queues the action on the captured context instead of running it on the
				// worker task.
				_context.Post(_ => action(), null);
			}
			else
			{
				action();
			}
		}

		private void SetState(ConnectionState state)
		{
			// Setting the state it already has raises no ConnectionStateChanged event.
			if (State != state)
			{
				State = state;
				ConnectionStateChanged?.Invoke(this, state);
			}
		}
	}
}
