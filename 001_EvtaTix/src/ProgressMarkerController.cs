using System.Collections;
using UnityEngine;

/// <summary>
/// The player's progress marker on the map. FTUEMarker is its tutorial highlight (the
/// EnableProgressMarker sequence step); ProgressMarkerOffset is where it sits, OriginalOffset where
/// the scene placed it, and ProgressMarkerOffsetTrigger tweens it through TweenOffset;
/// TriggerPlayerMarkerState sets a trigger on its animator after a delay.
/// </summary>
public class ProgressMarkerController : SingletonGameObject<ProgressMarkerController>
{
    public GameObject FTUEMarker;

    [SerializeField] private Animator _animator = null;

    public Vector3 ProgressMarkerOffset { get; private set; }

    public Vector3 OriginalOffset { get; private set; }

    private void Awake()
    {
        OriginalOffset = transform.localPosition;
        ProgressMarkerOffset = OriginalOffset;
    }

    public void TweenOffset(Vector3 offset)
    {
        ProgressMarkerOffset = offset;
        transform.localPosition = offset;
    }

    public void TriggerPlayerMarkerState(float delay, string trigger)
    {
        StartCoroutine(SetTriggerAfterDelay(delay, trigger));
    }

    private IEnumerator SetTriggerAfterDelay(float delay, string trigger)
    {
        yield return new WaitForSeconds(delay);
        _animator.SetTrigger(trigger);
    }
}
