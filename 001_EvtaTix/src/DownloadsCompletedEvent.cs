/// <summary>
/// Event with no data, raised when the bundle download queue empties.
/// </summary>
public class DownloadsCompletedEvent : GameEvent
{
    public DownloadsCompletedEvent() { }
}
