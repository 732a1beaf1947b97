using UnityEngine;

/// <summary>
/// Event that broadcasts when the game will restart from a new application version check
/// </summary>
public class ApplicationRestartEvent : GameEvent
{
	/// <summary>
	/// Carries no data. Listeners react to the event type alone.
	/// </summary>
	public ApplicationRestartEvent()
	{
	}
}
