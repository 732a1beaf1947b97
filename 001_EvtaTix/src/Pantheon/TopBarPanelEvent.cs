using UnityEngine;
namespace Pantheon
{
	/// <summary>
	/// Sent to show or hide the top bar; StarBarPanel closes its tooltip on Hide.
	/// </summary>
	public class TopBarPanelEvent : GameEvent
	{
		#region Public Members

		public enum EventType
		{
			/// <summary>
			/// None is the default value of an unset Type.
			/// </summary>
			None,
			Show,
			Hide
		}

		// This Enum determines what type of action we are taking
		public EventType Type { get; set; }

		// Do we want a transition (The default duration mind you, we don't specifically ask for a specific duration here)
		public bool DoTransition { get; set; }
		#endregion

	}
}
