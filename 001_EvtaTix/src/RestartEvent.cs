/// <summary>
/// A restart signal with no data; its type alone identifies it.
/// </summary>
public class RestartEvent : GameEvent
{

}
