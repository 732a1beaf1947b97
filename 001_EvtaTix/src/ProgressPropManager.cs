/*
 * Refreshes each serialized ProgressProp with the marker id of the current region's highest
 * completed level, once in Awake and again on every StartMapInit event, whose listener is removed
 * in OnDestroy.
 */
using UnityEngine;

public class ProgressPropManager : MonoBehaviour
{
    [SerializeField]
    private ProgressProp[] _progressProps;

    private void Awake ()
    {
        RefreshProps();
        Events.Instance.AddListener<StartMapInit>(OnMapInitialize);
    }

    private void OnDestroy ()
    {
        Events.Instance.RemoveListener<StartMapInit>(OnMapInitialize);
    }

    private void OnMapInitialize(StartMapInit ev)
    {
        RefreshProps();
    }

    private void RefreshProps ()
    {
        LevelMarkerData highestLevel = PlayerPersistenceManager.Instance.CurrentRegion.GetHighestCompletedLevel();
        // With no completed level every prop gets 0; otherwise it gets that level's MarkerId, for
        // example 4.
        int highestIndex = highestLevel == null ? 0 : highestLevel.MarkerId;

        for (int i = 0; i < _progressProps.Length; ++i)
        {
            // Empty slots in the serialized array are skipped, so gaps do not throw.
            if (_progressProps[i] != null)
            {
                _progressProps[i].Refresh(highestIndex);
            }
        }
    }
}
