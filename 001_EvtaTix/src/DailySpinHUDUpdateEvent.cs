/// <summary>
/// GameEvent subclass whose only data is a settable Enable flag.
/// </summary>
public class DailySpinHUDUpdateEvent : GameEvent
{
	public DailySpinHUDUpdateEvent ()
	{
	}

	public bool Enable { get; set; }
}
