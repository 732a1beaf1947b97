/*
 * Starts this trigger's sequence on a RunToLevelMarkerEvent only when the last played level has
 * the configured marker id and difficulty.
 */
using UnityEngine;
using EvtaTix.Utilities;

public class LevelSuccessEvent : SequenceTrigger<RunToLevelMarkerEvent>
{
    [SerializeField]
    int _mapMarkerId = 0;
    [SerializeField]
    int _difficulty = 0;
    [SerializeField]
    string _completedSequenceDependency = null;

	protected override void HandleEvent(RunToLevelMarkerEvent eventMessage)
	{
        // If a dependency step is named, that FTUE step must already be completed; a null or empty
        // name skips this check.
        if (!string.IsNullOrEmpty(_completedSequenceDependency))
        {
            if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(_completedSequenceDependency))
                return;
        }
        
		if (SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.MarkerId == _mapMarkerId && SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.Difficulty == _difficulty)
		{
			TriggerSequence();
		}
	}
}
