/*
 * Starts this trigger's sequence when a PlayBuildableCinematic event names the configured map
 * marker.
 */
using UnityEngine;

public class PlayBuildableCinematicTrigger : SequenceTrigger<PlayBuildableCinematic>
{
    [SerializeField]
    int _mapMarkerId = 0;

    protected override void HandleEvent(PlayBuildableCinematic eventMessage)
    {
        if (_mapMarkerId == eventMessage.mapMarkerId)
        {
            TriggerSequence();
        }
    }
}
