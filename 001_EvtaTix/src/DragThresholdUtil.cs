/*
 * Scales the UI drag threshold by screen dpi over a 160 dpi baseline, never going below the
 * default; for example, 10 at 480 dpi becomes 30.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragThresholdUtil : MonoBehaviour
{
    private const float Mdpi = 160f;

    private void Start()
    {
        int defaultDragThreshold = EventSystem.current.pixelDragThreshold;

        EventSystem.current.pixelDragThreshold =
            Mathf.Max(defaultDragThreshold, (int) (defaultDragThreshold * Screen.dpi / Mdpi));
    }
}
