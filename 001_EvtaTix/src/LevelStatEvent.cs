/// <summary>
/// Reports a level's start, win or loss, with no other data.
/// </summary>
public class LevelStatEvent : GameEvent
{
    public enum EventType
    {
        Start,
        Win,
        Lose
    }

    public EventType Type { get; set; }
}
