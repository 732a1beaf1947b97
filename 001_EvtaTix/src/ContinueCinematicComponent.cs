/*
 * Hides the scrim and passes this object to EnableScrim on wake. ContinueCinematic runs any
 * callback set through SetCallback, raises a continue-cinematic sequence event and then removes
 * the object. A SkippingCinematic event takes the same removal path without the callback or the
 * event. Removal takes the object off the scrim list only while the scrim is on, and turns the
 * scrim off once that list is empty.
 */
using System;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using UnityEngine;
using Match3.Utilities;

/// <summary>
/// Continue cinematic component that's disabled/destroyed when cinematic ends.
/// </summary>
public class ContinueCinematicComponent : MonoBehaviour
{
    private Action _callback;

    private void Awake()
    {
        SingletonGameObject<ScrimController>.Instance.SetScrimVisibility(false);
        SingletonGameObject<ScrimController>.Instance.EnableScrim(new GameObject[] { gameObject }, false);
        Events.Instance.AddListener<SkippingCinematic>(OnSkippingCinematic);
    }

    private void OnDestroy()
    {
        // Mirrors the subscription made in Awake, so a skip raised after destruction does not
        // reach this object.
        Events.Instance.RemoveListener<SkippingCinematic>(OnSkippingCinematic);
    }

	public void ContinueCinematic()
	{
        // Without SetCallback, only the sequence event is raised.
        if (_callback != null)
        {
            _callback();
        }

        Events.Instance.Raise(new SequenceEvent
            {
                Event = SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC
            });

        DeleteSelf();
	}

    public void SetCallback(System.Action callback)
    {
        _callback = callback;
    }

    private void DeleteSelf()
    {
        if (SingletonGameObject<ScrimController>.Instance.ScrimState == ScrimController.ScrimStateEnum.On)
        {
            SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(gameObject, true);

            // Other objects still on the scrim list keep the scrim on.
            if (SingletonGameObject<ScrimController>.Instance.IsScrimObjectListEmpty)
            {
                SingletonGameObject<ScrimController>.Instance.DisableScrim(false);
            }
        }

        Destroy(gameObject);
    }

    private void OnSkippingCinematic(SkippingCinematic msg)
    {
        DeleteSelf();
    }
}
