/// <summary>
/// Ends the sequence item when a LevelEvent of type Success arrives; other level events are
/// ignored.
/// </summary>
public class WaitForPostLevelWinPopup : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<LevelEvent>(LevelEventHandler);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<LevelEvent>(LevelEventHandler);
    }

    private void LevelEventHandler(LevelEvent msg) {
        if (msg.Type == LevelEvent.EventType.Success) {
            StopSequenceItem();
        }
    }
}
