using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Sent when network connectivity settings change (Either server errors or connectivty from wifi to cell phone)
	/// </summary>
	public class ConnectivityChangedEvent : IDomainEvent
	{
		/// <summary>
		/// Holds the connectivity state after the change.
		/// </summary>
		public bool IsOnline { get; set; }
	}
}
