/// <summary>
/// PlayerEventsManager's current progress event was refreshed, or its timer ran out.
/// </summary>
public class ProgressEventUpdatedEvent : GameEvent
{
}
