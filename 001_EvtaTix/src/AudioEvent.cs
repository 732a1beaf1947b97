/// <summary>
/// Asks for a gameplay sound: an objective's count going down on the HUD, or a collected piece
/// flying to it. Name is the piece's objective id.
/// </summary>
public class AudioEvent : GameEvent
{
    public enum EventType
    {
        HUD_UPDATE_COLLECT_COUNT,
        COLLECT_PIECE_TWEEN
    }

    public EventType Event { get; set; }

    public string Name { get; set; }
}
