/*
 * Because T is contravariant, a handler of a base event type also serves as a handler for a
 * derived event type.
 */
namespace TorneVik.Common
{
    public interface IDomainEventHandler<in T> : IDomainEventHandler
        where T : IDomainEvent
    {
        void Handle(T evt);
    }
}
