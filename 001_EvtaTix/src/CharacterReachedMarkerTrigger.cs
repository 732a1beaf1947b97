/*
 * Starts this trigger's sequence when a CharacterAtEndMoveByTime event reports the configured map
 * marker; other markers are ignored.
 */
using UnityEngine;

public class CharacterReachedMarkerTrigger : SequenceTrigger<CharacterAtEndMoveByTime>
{
    [SerializeField]
    int _mapMarkerId = 0;

    protected override void HandleEvent(CharacterAtEndMoveByTime eventMessage)
    {
        if (_mapMarkerId == eventMessage.mapMarkerId)
        {
            TriggerSequence();
        }
    }
}
