/// <summary>
/// Makes a sequence run once per player. If the persistence manager already records the sequence id
/// as a completed FTUE step, the item terminates the sequence, snapping the map camera first if
/// asked. Otherwise it records the step and continues.
/// </summary>
public class CheckIncrementSequenceRunCount : SequenceItem {
    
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

            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId });
        } else {
            // The step is recorded before StopSequenceItem, so it counts as done even if later
            // items of this sequence never complete.
            SingletonGameObject<PlayerPersistenceManager>.Instance.CompleteFTUEStep(SequenceId);
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
