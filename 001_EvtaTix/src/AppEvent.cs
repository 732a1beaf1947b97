/// <summary>
/// Application life cycle: started, sent to the background (Close), brought back (Open), quit.
/// </summary>
public class AppEvent : GameEvent
{
    public enum Type
    {
        Launch,
        Start,
        Open,
        Close,
        Terminated
    }

    public AppEvent(Type type)
    {
        EventType = type;
    }

    public Type EventType { get; private set; }
}
