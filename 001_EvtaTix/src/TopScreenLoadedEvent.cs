/// <summary>
/// A data-free event that PantheonGameMode raises when its startup finishes.
/// </summary>
public class TopScreenLoadedEvent : GameEvent
{
}
