/// <summary>
/// Raised when the reward screen takes over after a level; the board's HUD leaves the canvas.
/// </summary>
public class RewardScreenActivatedEvent : GameEvent
{
}
