/// <summary>
/// A deep link has arrived and waits in NotificationsManager until ProcessPendingDeepLinks.
/// </summary>
public class DeepLinkReceivedEvent : GameEvent
{
}
