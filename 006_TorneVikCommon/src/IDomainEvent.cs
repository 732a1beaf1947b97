namespace TorneVik.Common
{
    /// <summary>
    /// Marks an event that DomainEvents raises to its handlers.
    /// </summary>
    public interface IDomainEvent
    {
    }
}
