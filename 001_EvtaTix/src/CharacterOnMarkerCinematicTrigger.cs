/*
 * Starts this trigger's sequence when a CharacterAtEndMoveControlPoint event arrives for the
 * configured map marker; other markers are ignored.
 */
using UnityEngine;

public class CharacterOnMarkerCinematicTrigger : SequenceTrigger<CharacterAtEndMoveControlPoint>
{
    [SerializeField]
    int _mapMarkerId = 0;

    protected override void HandleEvent(CharacterAtEndMoveControlPoint eventMessage)
    {
        if (_mapMarkerId == eventMessage.mapMarkerId)
        {
            TriggerSequence();
        }
    }
}
