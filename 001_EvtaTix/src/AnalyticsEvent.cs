/// <summary>
/// Event that can be broadcasted to have analytics tracked
/// </summary>
public class AnalyticsEvent : GameEvent
{
	/// <summary>
	/// Carries no data. Listeners react to the event type alone.
	/// </summary>
	public AnalyticsEvent()
	{
	}
}
