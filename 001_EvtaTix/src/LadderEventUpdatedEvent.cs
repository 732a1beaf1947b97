/// <summary>
/// PlayerEventsManager's current ladder event or its checkpoint changed.
/// </summary>
public class LadderEventUpdatedEvent : GameEvent
{
}
