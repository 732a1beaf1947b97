/// <summary>
/// Terminates the sequence if the persistence manager already records its id as a completed FTUE
/// step, snapping the map camera to the highest unlocked marker first if asked. Otherwise it just
/// finishes. Unlike CheckIncrementSequenceRunCount, it does not record the step itself.
/// </summary>
public class PlayerCheckSequenceRunCount : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _moveMapCameraIfTerminated;
    #endregion

    #region Private Methods
    protected override void Enable() {
        // if the sequence has already ran, skip the rest
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(SequenceId)) {
            if (_moveMapCameraIfTerminated) {
                int highestUnlockedMarkerId = SingletonGameObject<MapController>.Instance.GetHighestUnlockedMarkerId();
                SingletonGameObject<MapController>.Instance.SnapCameraToMarkerId(highestUnlockedMarkerId);
            }

            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId});
        }
        else {
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
