using System.Text.Json;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// One message of the realtime socket: the event's name, its channel (none for the
	/// connection's own events) and its data, which is a JSON text.
	/// </summary>
	public class PusherEvent
	{
		public string EventName { get; }
		public string ChannelName { get; }
		public string Data { get; }

		public PusherEvent(string eventName, string channelName, string data)
		{
			EventName = eventName;
			ChannelName = channelName;
			Data = data;
		}

		/// <summary>
		/// Reads {"event": ..., "channel": ..., "data": ...}; data sent as an object rather than a
		/// string is kept as its JSON text.
		/// </summary>
		public static PusherEvent Parse(string message)
		{
			using (var document = JsonDocument.Parse(message))
			{
				var root = document.RootElement;
				string eventName = root.TryGetProperty("event", out var evt) ? evt.GetString() : null;
				string channelName = root.TryGetProperty("channel", out var channel) ? channel.GetString() : null;
				string data = null;
				if (root.TryGetProperty("data", out var dataElement))
				{
					data = dataElement.ValueKind == JsonValueKind.String ? dataElement.GetString() : dataElement.GetRawText();
				}
				return new PusherEvent(eventName, channelName, data);
			}
		}

		public string ToJson()
		{
			return JsonSerializer.Serialize(new { @event = EventName, channel = ChannelName, data = Data });
		}
	}
}
