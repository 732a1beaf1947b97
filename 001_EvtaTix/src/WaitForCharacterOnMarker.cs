/// <summary>
/// Ends the sequence item on the first CharacterAtEndMoveByTime event received between Enable and
/// Disable.
/// </summary>
public class WaitForCharacterOnMarker : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<CharacterAtEndMoveByTime>(OnCharacterAtEndMoveByTime);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<CharacterAtEndMoveByTime>(OnCharacterAtEndMoveByTime);
    }

    private void OnCharacterAtEndMoveByTime(CharacterAtEndMoveByTime ev) {
        StopSequenceItem();
    }
}
