using EvtaTix.GameAnalytics;

	/// <summary>
	/// Event that broadcasts when a target reset has been triggered
	/// </summary>
	public class CurrentTargetsResetEvent : GameEvent
	{
		/// <summary>
		/// Carries no data. Listeners react to the event type alone.
		/// </summary>
		public CurrentTargetsResetEvent()
		{
		}
	}
