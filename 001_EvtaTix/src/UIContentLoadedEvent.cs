/// <summary>
/// Two events, each naming loaded content by a string content id.
/// </summary>
public class UIContentLoadedEvent : GameEvent
{
    public string ContentID { get; set; }
}

public class ContentLoadedEvent : GameEvent
{
    public string ContentID { get; set; }
}
