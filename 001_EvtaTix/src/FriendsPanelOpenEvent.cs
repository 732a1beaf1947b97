/// <summary>
/// A bare signal with no data; listeners react to its type alone.
/// </summary>
public class FriendsPanelOpenEvent : GameEvent
{
}
