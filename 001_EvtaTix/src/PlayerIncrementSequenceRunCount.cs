/// <summary>
/// Records this sequence's id as a completed FTUE step if it is not yet recorded, which is what
/// PlayerCheckSequenceRunCount tests, then finishes.
/// </summary>
public class PlayerIncrementSequenceRunCount : SequenceItem {

    #region Private Methods
    protected override void Enable() {
        if(!SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(SequenceId)) {
            SingletonGameObject<PlayerPersistenceManager>.Instance.CompleteFTUEStep(SequenceId);
        }

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
