/// <summary>
/// Two payload-free signals for inventory and progression changes.
/// </summary>
public class PlayerInventoryUpdatedEvent : GameEvent
{
    
}

public class PlayerProgressionUpdatedEvent: GameEvent
{

}
