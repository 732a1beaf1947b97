using EvtaTix.GameAnalytics;
using UnityEngine;

	/// <summary>
	/// Event that broadcasts when the board is ready after it has completed cascading all pieces
	/// </summary>
	public class BoardReadyEvent : GameEvent
	{
		/// <summary>
		/// Carries no data. Listeners react to the event type alone.
		/// </summary>
		public BoardReadyEvent()
		{
		}
	}
