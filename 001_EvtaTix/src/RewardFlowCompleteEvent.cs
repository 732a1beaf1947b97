/// <summary>
/// A signal with no data; its type alone marks the reward flow as complete.
/// </summary>
public class RewardFlowCompleteEvent: GameEvent
{

}
