using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Creates domain events for state changes in the connection to Pusher
    /// </summary>
    public class PusherConnectionStateDomainEvent : IDomainEvent
    {
        /// <summary>
        /// Set only in the constructor, so the event cannot change after it is raised.
        /// </summary>
        public ConnectionState State { get; }

        public PusherConnectionStateDomainEvent(ConnectionState state)
        {
            State = state;
        }
    }
}
