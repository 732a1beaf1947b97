using EvtaTix.Store;

/// <summary>
/// Gate step: continues only while the player owns at least one of the configured booster; an empty
/// stock ends the whole sequence.
/// </summary>
public class CheckBoosterCount : SequenceItem {

    #region Exposed Inspector Variable
    [UnityEngine.SerializeField]
    private EvtaTix.Match.Core.BoosterType _boosterType;
    #endregion

    #region Private Methods
    protected override void Enable() {
        string itemId = GameStoreUtils.GetItemIdForBoosterType(_boosterType);
        int balance = GameStoreData.Instance.GetItemBalance(itemId);

        // if booster count is lower or equal to zero, terminate sequence, 
        // otherwise stop sequence item and move to the next sequenceItem
        if (balance <= 0) {
            // Marks the step done before terminating so the tutorial is not offered again while
            // the booster count stays at zero.
            if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(SequenceId)) {
                SingletonGameObject<PlayerPersistenceManager>.Instance.CompleteFTUEStep(SequenceId);
            }
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId });
        } else {
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
