using System;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Tracks server time by adding client elapsed time to a server timestamp. The device clock's
	/// absolute offset cancels out, but changing that clock between capture and read shifts the
	/// result.
	/// </summary>
	public struct ServerDateTime
	{
		private readonly DateTime _serverTimeUtc;
		private readonly DateTime _clientTimeUtc;

		internal ServerDateTime(DateTime serverTimeUtc)
		{
			_serverTimeUtc = serverTimeUtc;
			_clientTimeUtc = DateTime.UtcNow;
		}

		internal ServerDateTime(DateTime serverTimeUtc, DateTime clientTimeUtc)
		{
			_serverTimeUtc = serverTimeUtc;
			_clientTimeUtc = clientTimeUtc;
		}

		public DateTime UtcNow
		{
			get
			{
				// Example: server 12:00:00 captured at client 08:00:00. At client 08:01:30 this
				// returns 12:01:30.
				TimeSpan utcOffset = DateTime.UtcNow - _clientTimeUtc;
				return _serverTimeUtc + utcOffset;
			}
		}

		/// <summary>
		/// Allows creation of ServerDateTime from DateTime
		/// </summary>
		public static implicit operator ServerDateTime(DateTime value)
		{
			// The value is treated as server time observed right now.
			return new ServerDateTime(value);
		}

		/// <summary>
		/// Allows ServerDateTime to be consumed without explicit cast as DateTime
		/// </summary>
		public static implicit operator DateTime(ServerDateTime value)
		{
			// Each conversion reads the live time, so two conversions of the same value can
			// differ.
			return value.UtcNow;
		}
	}
}
