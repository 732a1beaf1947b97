/// <summary>
/// Event type with no payload, announcing that the board doors opened.
/// </summary>
public class BoardDoorsOpenedEvent : GameEvent
{
}
