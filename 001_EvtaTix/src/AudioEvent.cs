/// <summary>
/// A gameplay moment that has a sound: a collected piece starting its flight to the HUD
/// (COLLECT_PIECE_TWEEN) and the HUD counting it (HUD_UPDATE_COLLECT_COUNT). Name is the collected
/// item's id, whose content entry names the sound (AudioGameplayEventListener).
/// </summary>
public class AudioEvent : GameEvent
{
    public enum EventType
    {
        COLLECT_PIECE_TWEEN,
        HUD_UPDATE_COLLECT_COUNT
    }

    public EventType Event { get; set; }

    public string Name { get; set; }
}
