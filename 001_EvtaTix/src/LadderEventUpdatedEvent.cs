/// <summary>
<<<<<<< HEAD
/// Raised when the player's ladder event has changed (a level of it reported, the event
/// completed).
=======
/// PlayerEventsManager's current ladder event or its checkpoint changed.
>>>>>>> main
/// </summary>
public class LadderEventUpdatedEvent : GameEvent
{
}
