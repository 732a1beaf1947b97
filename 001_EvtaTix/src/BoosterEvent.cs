using EvtaTix.Match.Core;

/// <summary>
/// Raised when a booster or a character ability has run, or was taken from the inventory before
/// the level.
/// </summary>
public class BoosterEvent : GameEvent
{
    public enum EventType
    {
        BOOSTER_EXECUTED,
        DeductedPreMatch
    }

    public EventType Event { get; set; }

    public BoosterType BoosterEventType { get; set; }

    public bool IsCharacterAbility { get; set; }
}
