/// <summary>
/// Ends the sequence item on the first RewardFlowCompleteEvent received between Enable and Disable.
/// </summary>
public class WaitForRewardFlowComplete : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<RewardFlowCompleteEvent>(OnRewardFlowComplete);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<RewardFlowCompleteEvent>(OnRewardFlowComplete);
    }

    private void OnRewardFlowComplete(RewardFlowCompleteEvent ev) {
        StopSequenceItem();
    }
}
