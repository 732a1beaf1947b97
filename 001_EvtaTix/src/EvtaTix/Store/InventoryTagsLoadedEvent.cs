namespace EvtaTix.Store
{
    /// <summary>
    /// Raised when the transaction server's item tags have arrived.
    /// </summary>
    public class InventoryTagsLoadedEvent : GameEvent { }
}
