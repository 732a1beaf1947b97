/// <summary>
/// Event reporting whether experiment session start or variable loading succeeded, or where it
/// failed.
/// </summary>
public class GameExperimentEvent : GameEvent
{
    public enum Type
    {
        SessionStartUnavailable,
        SessionStartFatalError,
        GameVarsLoadSuccess,
        GameVarsLoadUnavailable
    }

    public GameExperimentEvent(Type type)
    {
        EventType = type;
    }

    public Type EventType { get; private set; }
}
