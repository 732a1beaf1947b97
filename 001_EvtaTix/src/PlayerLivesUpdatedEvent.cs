/// <summary>
/// A bare signal that lives changed; it carries no counts to read.
/// </summary>
public class PlayerLivesUpdatedEvent : GameEvent
{
}
