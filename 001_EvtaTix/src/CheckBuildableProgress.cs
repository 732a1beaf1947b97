/*
 * Decides whether a sequence goes on, based on whether the player can afford the next cost bundle
 * of a buildable. The marker id gives the buildable quest data and its marker, and the marker's
 * item name gives the bundle id. If the bundle is affordable, a terminate event is raised for this
 * sequence; otherwise the item finishes.
 */
using EvtaTix.Store;

public class CheckBuildableProgress : SequenceItem {

    #region Exposed Inspector Variable
    [UnityEngine.SerializeField]
    private int _questMarkerId;
    #endregion

    #region Private Methods
    protected override void Enable() {
        RegionBuildableQuestData bQuestData = SingletonGameObject<GameManager>.Instance.QuestManager.GetBuildableQuestDataByMarkerId(_questMarkerId);
        BuildableMarkerData bMarkerData = bQuestData.RegionData.MarkerDataById[_questMarkerId] as BuildableMarkerData;

        string bundleId = GameStoreUtils.GetCostBundleItemIdForBuildable(bMarkerData.BuildableItemName, 1);
        bool canAfford = GameStoreData.Instance.GetBundleInfo(bundleId).CanAfford();

        // if you can't afford to progress further on the buildable continue on
        // otherwise terminate the sequence
        if (canAfford) {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId });
        } else {
            // Finishing without terminating lets the following items run while the player still
            // cannot afford the bundle.
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
