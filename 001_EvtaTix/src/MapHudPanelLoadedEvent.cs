/// <summary>
/// Game event with no fields; only its type carries meaning to listeners.
/// </summary>
public class MapHudPanelLoadedEvent : GameEvent
{

}
