/*
 * Starts the intro sequence and hands the event's completion callback to it.
 */
using UnityEngine;

public class PlayMapIntroTrigger : SequenceTrigger<PlayMapIntroCinematic>
{
    protected override void HandleEvent(PlayMapIntroCinematic eventMessage)
    {
        TriggerSequence(eventMessage.callbackWhenDone);
    }
}
