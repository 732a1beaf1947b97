/// <summary>
/// Ends the sequence item on the first CharacterReachedMarker event received between Enable and
/// Disable.
/// </summary>
public class WaitForCharacterMovement : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<CharacterReachedMarker>(OnCharacterReachedMarker);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<CharacterReachedMarker>(OnCharacterReachedMarker);
    }

    private void OnCharacterReachedMarker(CharacterReachedMarker msg) {
        StopSequenceItem();
    }
}
