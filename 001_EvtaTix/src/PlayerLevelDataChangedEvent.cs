/// <summary>
/// The player's level and XP as a panel shows them, and what changed them.
/// </summary>
public class PlayerLevelDataChangedEvent : GameEvent
{
    public enum TriggerType
    {
        MainMenu,
        XpAwardFlow
    }

    public TriggerType TriggeredBy;
    public int Level;
    public int MaxLevel;
    public long Xp;
    public long XpRequiredToReachNextLevel;
}
