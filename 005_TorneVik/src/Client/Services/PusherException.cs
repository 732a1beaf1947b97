using System;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// A failure of the realtime connection or of a subscription, with its protocol or local code.
	/// </summary>
	public class PusherException : Exception
	{
		internal ErrorCode PusherCode { get; }

		internal PusherException(string message, ErrorCode code, Exception innerException = null)
			: base(message, innerException)
		{
			PusherCode = code;
		}
	}
}
