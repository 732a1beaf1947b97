/*
 * Offers public parameterless methods that animation events can call. Each builds a new page flip
 * event with the matching direction and raises it through the shared hub.
 */
using UnityEngine;

public class ScrapbookAnimationEventListener : MonoBehaviour
{
    #region Animation Event Methods

    public void RaisePageUpEvent()
    {
        var eventMessage = new PageFilpAnimationEvent();
        eventMessage.EventType = PageFilpAnimationEvent.Type.PageUp;
        Events.Instance.Raise(eventMessage);
    }

    public void RaisePageDownEvent()
    {
        var eventMessage = new PageFilpAnimationEvent();
        eventMessage.EventType = PageFilpAnimationEvent.Type.PageDown;
        Events.Instance.Raise(eventMessage);
    }

    #endregion
}
