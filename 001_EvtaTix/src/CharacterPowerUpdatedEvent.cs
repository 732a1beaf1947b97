/// <summary>
/// Carries no data; raising it tells listeners that a selected character power changed.
/// </summary>
public class CharacterPowerUpdatedEvent : GameEvent
{
    public CharacterPowerUpdatedEvent()
    {
    }
}
