/*
 * Starts this trigger's sequence when a RunToLevelMarkerEvent targets the configured marker id.
 */
using UnityEngine;

public class StartRunToMarkerTrigger : SequenceTrigger<RunToLevelMarkerEvent>
{
    [SerializeField]
    int _mapMarkerId = 0;

    protected override void HandleEvent(RunToLevelMarkerEvent eventMessage)
    {
        if (_mapMarkerId == eventMessage.Marker.MarkerId)
        {
            TriggerSequence();
        }
    }
}
