/// <summary>
/// Gate step: continues only when the current character power equals the configured ability.
/// </summary>
public class CheckRunnerPower : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private CharacterAbility _expectedCharacterAbility;
    #endregion

    #region Private Methods
    protected override void Enable() {
        CharacterAbility currCharacterAbility = SingletonGameObject<CharacterManager>.Instance.GetCurrentCharacterPower();

        // if current character ability is not as expected, terminate sequence
        // otherwise stop sequence item and move on
        if (_expectedCharacterAbility != currCharacterAbility) {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId });
        } else {
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
