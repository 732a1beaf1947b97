/// <summary>
/// Raises a PauseAfterBuildableAnimation event carrying the inspector's pause flag, so the same
/// item type can set or clear it, then finishes.
/// </summary>
public class PauseBuildableSequence : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _pauseSequence;
    #endregion

    #region Private Methods
    protected override void Enable() {
        Events.Instance.Raise(new PauseAfterBuildableAnimation { enabled = _pauseSequence });
        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
