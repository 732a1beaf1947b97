/// <summary>
/// GameEvent subclass with no data; raising it is the whole signal.
/// </summary>
public class TournamentEventUpdatedEvent : GameEvent
{
	public TournamentEventUpdatedEvent ()
	{
	}
}
