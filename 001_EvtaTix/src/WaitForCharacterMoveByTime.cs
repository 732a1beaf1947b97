/// <summary>
/// Ends the sequence item on the first CharacterToBeginMoveByTime event received between Enable and
/// Disable.
/// </summary>
public class WaitForCharacterMoveByTime : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<CharacterToBeginMoveByTime>(OnCharacterToBeginMoveByTime);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<CharacterToBeginMoveByTime>(OnCharacterToBeginMoveByTime);
    }

    private void OnCharacterToBeginMoveByTime(CharacterToBeginMoveByTime ev) {
        StopSequenceItem();
    }
}
