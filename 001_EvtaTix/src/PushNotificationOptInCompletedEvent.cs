/// <summary>
/// Empty GameEvent subclass; listeners react to its type alone, as it carries no data.
/// </summary>
public class PushNotificationOptInCompletedEvent : GameEvent
{
}
