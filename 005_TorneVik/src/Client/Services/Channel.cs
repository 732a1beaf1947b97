using System;
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// A channel of the realtime connection: it passes every event received on it to the
	/// callbacks bound with BindAll (event name, JSON data).
	/// </summary>
	abstract class Channel
	{
		private readonly List<Action<string, object>> _allEventsCallbacks = new List<Action<string, object>>();

		protected Channel(string channelName, Pusher pusher)
		{
			Name = channelName;
			Pusher = pusher;
		}

		public string Name { get; }

		public abstract ChannelType ChannelType { get; }

		public bool IsSubscribed { get; internal set; }

		protected Pusher Pusher { get; }

		/// <summary>
		/// Called once the server has accepted or refused the subscription.
		/// </summary>
		internal Action<Error, Channel> SubscriptionCallback { get; set; }

		public void BindAll(Action<string, object> callback)
		{
			_allEventsCallbacks.Add(callback);
		}

		/// <summary>
		/// Leaves the channel; with forget false the connection keeps it to subscribe again on the
		/// next connect.
		/// </summary>
		public void Unsubscribe(bool forget = true)
		{
			Pusher.Unsubscribe(this, forget);
		}

		internal void EmitEvent(string eventName, string data)
		{
			foreach (var callback in _allEventsCallbacks.ToArray())
			{
				callback(eventName, data);
			}
		}
	}
}
