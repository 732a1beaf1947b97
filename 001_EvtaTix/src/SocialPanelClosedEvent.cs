/// <summary>
/// A bare signal whose type alone tells listeners the social panel closed.
/// </summary>
public class SocialPanelClosedEvent : GameEvent
{
}
