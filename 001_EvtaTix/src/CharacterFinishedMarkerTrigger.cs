/*
 * Starts this trigger's sequence when a PreTransitionToNextMarker event reports that the
 * configured map marker was finished.
 */
using UnityEngine;

public class CharacterFinishedMarkerTrigger : SequenceTrigger<PreTransitionToNextMarker>
{
    [SerializeField]
    int _mapMarkerId = 0;

    protected override void HandleEvent(PreTransitionToNextMarker eventMessage)
    {
        if (_mapMarkerId == eventMessage.finishedMapMarkerId)
        {
            TriggerSequence();
        }
    }
}
