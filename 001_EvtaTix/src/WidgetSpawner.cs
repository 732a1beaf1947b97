/*
 * At Start, spawns the assigned prefab under this transform with an identity local transform, or
 * logs an error when no prefab is set.
 */
using UnityEngine;

public class WidgetSpawner : MonoBehaviour
{
    // cannot use WidgetController type: interface visibilty problems
    [SerializeField] private GameObject _widgetPrefab;

    private void Start()
    {
        if (_widgetPrefab == null)
        {
            EvtaTix.Utilities.DebugLog.LogError("widget spawner does not define prefab");
            return;
        }

        var go = Instantiate(_widgetPrefab, transform);
        // The prefab's root must carry a RectTransform; otherwise the cast gives null.
        RectTransform rt = go.transform as RectTransform;

        rt.localPosition = Vector3.zero;
        rt.localRotation = Quaternion.identity;
        rt.localScale = Vector3.one;
    }
}
