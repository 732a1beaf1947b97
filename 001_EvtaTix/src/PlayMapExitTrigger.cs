/*
 * Starts the exit sequence with no completion callback, then at once raises
 * LoadMapScenePostCinematic for the event's target region.
 */
using UnityEngine;
using EvtaTix.Utilities;

public class PlayMapExitTrigger : SequenceTrigger<PlayMapExitCinematic>
{
    protected override void HandleEvent(PlayMapExitCinematic eventMessage)
    {
        TriggerSequence(null);

        Events.Instance.Raise(new LoadMapScenePostCinematic()
        {
            regionId = eventMessage.targetRegionId
        });
    }
}
