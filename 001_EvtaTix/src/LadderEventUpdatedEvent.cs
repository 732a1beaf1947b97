/// <summary>
/// Raised when the player's ladder event has changed (a level of it reported, the event
/// completed).
/// </summary>
public class LadderEventUpdatedEvent : GameEvent
{
}
