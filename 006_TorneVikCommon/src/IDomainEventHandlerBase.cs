namespace TorneVik.Common
{
    /// <summary>
    /// A handler of one or more domain events; each event type it takes is an IDomainEventHandler&lt;T&gt;.
    /// </summary>
    public interface IDomainEventHandler
    {
    }
}
