/// <summary>
/// Carries an integer move count in AddMove for listeners.
/// </summary>
public class SessionEvent : GameEvent
{
    public int AddMove { get; set; }
}
