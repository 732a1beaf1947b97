using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// A handler that DomainEvents.RegisterDomainEventHandlers finds in an assembly, creates and
	/// registers by itself; it is never registered by hand.
	/// </summary>
	public interface IDomainEventAutoHandler<in T> : IDomainEventHandler<T> where T : IDomainEvent
	{
	}
}
