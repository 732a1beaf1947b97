/*
 * Marker kind that RegionMarkerData.Parse builds whenever the node's levelId is nonzero. It copies
 * the level id, display number, notification flag, extra prefab and two sequence names from the
 * JSON node. RegionDataManager's lookups return these markers by level id or display number, and
 * RegionLevelQuestData checks whether LevelId was completed at a difficulty.
 */
using EvtaTix.Utilities;

public class LevelMarkerData : RegionMarkerData
{
    public LevelMarkerData(int markerId, RegionMarkerData.JsonSchema markerNode) : base(markerId, markerNode.dependsOnMarkerId)
    {
        LevelId = markerNode.levelId;
        DisplayNumber = markerNode.displayNumber;
        TriggersFlyByNotification = markerNode.triggerFlyByNotification;
        // ExtraMarkerPrefab is declared on RegionMarkerData with a protected setter, so it is set
        // here.
        ExtraMarkerPrefab = markerNode.extraMarkerPrefab;

        // A null sequence name is stored as an empty string, so neither sequence id is null after
        // construction.
        if (markerNode.oneTimeLevelSequence != null)
        {
            try
            {
                OneTimeLevelSequenceId = markerNode.oneTimeLevelSequence;
            }
            catch (System.ArgumentException)
            {
                DebugLog.LogError(markerNode.oneTimeLevelSequence + " is not a member of SequenceEvent.PrefabEnum.");
            }
        }
        else
        {
            OneTimeLevelSequenceId = string.Empty;
        }

        if (markerNode.onWinMapSequence != null)
        {
            try
            {
                OnWinMapSequenceId = markerNode.onWinMapSequence;
            } catch (System.ArgumentException)
            {
                DebugLog.LogError(markerNode.onWinMapSequence + " is not a member of SequenceEvent.PrefabEnum.");
            }
        }
        else
        {
            OnWinMapSequenceId = string.Empty;
        }
    }

    public int LevelId { get; private set; }

    public int DisplayNumber { get; private set; }

    public bool TriggersFlyByNotification { get; private set; }

    public string OneTimeLevelSequenceId { get; private set; }

    public string OnWinMapSequenceId { get; private set; }
}
