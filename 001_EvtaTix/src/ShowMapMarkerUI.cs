using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the marker UI for a particular map marker.
/// </summary>
public class ShowMapMarkerUI : SequenceItem
{
	/// <summary>
	/// The marker for which the UI must be shown. 
	/// </summary>
    [SerializeField] private int _markerId;

    protected override void Enable()
    {
        StartCoroutine(ShowMarkerUI());
    }

    /// <summary>
    /// Coroutine helper to show marker UI.
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowMarkerUI()
    {
        // Input stays blocked for one second before the marker UI opens, so taps in that window
        // cannot reach the map.
        SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);
        yield return new WaitForSeconds(1.0f);
        SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
        // The marker id must exist in MapMarkersById or the lookup throws and the item never
        // stops.
        SingletonGameObject<MapController>.Instance.ShowMarkerUI(SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[_markerId]);
        // terminating the map story sequence.
        StopSequenceItem();
    }
    protected override void Disable()
    {

    }
}
