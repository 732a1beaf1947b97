/*
 * Counts an event region's level markers and how many of them the player has completed at
 * difficulty 1, then writes the pair on the label as "completed/total". Init stores the loss flag
 * and runs the base widget's Init before the first count. UpdateProgression can be called again
 * later to recount.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An event region's progress in the level result popups: how many of its levels are won.
/// </summary>
public class EventLevelProgressionWidget : WidgetController
{
    [SerializeField] private Text _progressLabel = null;

    public int CompletedLevels { get; private set; }

    public int TotalLevels { get; private set; }

    public bool IsLoss { get; private set; }

    public void Init(RegionData region, bool isLoss, bool animate)
    {
        IsLoss = isLoss;
        Init();
        UpdateProgression(region, animate);
    }

    public void UpdateProgression(RegionData region, bool animate)
    {
        // Both counts are reset on every pass, so a recount never adds to an earlier one. With a
        // null region they stay 0 and the label reads "0/0".
        TotalLevels = 0;
        CompletedLevels = 0;
        if (region != null)
        {
            foreach (RegionMarkerData marker in region.MarkerDataById.Values)
            {
                LevelMarkerData levelMarker = marker as LevelMarkerData;
                // Markers that are not level markers count toward neither number. For example, 5
                // level markers with 3 completed show "3/5".
                if (levelMarker == null)
                {
                    continue;
                }

                TotalLevels++;
                if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(levelMarker.LevelId, 1))
                {
                    CompletedLevels++;
                }
            }
        }

        if (_progressLabel != null)
        {
            _progressLabel.text = CompletedLevels + "/" + TotalLevels;
        }
    }
}
