/*
 * Keeps this object hidden until a level mapped to its marker ends in success, then shows it
 * unless the sequence is excluded, already completed or the level was a replay. Once shown, it
 * stops listening so later results cannot hide it again.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;

public class EnableOnLevelSuccess : MonoBehaviour
{
	[SerializeField]
	private string sequenceID;
	[SerializeField]
	private int _markerID;
	
	private void Awake()
	{
		gameObject.SetActive(false);
		// The subscription stays in place while the object is inactive, so results still arrive;
		// it is removed in OnDestroy or once the object is shown.
		Events.Instance.AddListener<LevelEvent>(OnLevelComplete);
	}

	private void OnDestroy()
	{
		Events.Instance.RemoveListener<LevelEvent>(OnLevelComplete);
	}

	private void OnLevelComplete(LevelEvent msg)
	{
        if (msg.Type == LevelEvent.EventType.Success)
        {
            LevelMarkerData markerData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetMarkerDataForLevelId(msg.LevelID);

            if (markerData.MarkerId == _markerID)
            {
                if (SingletonGameObject<SequenceManager>.Instance.IsSequenceExcludedFromRunning(sequenceID) ||
                    SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(sequenceID) ||
                    SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PreviouslyCompleted)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                    Events.Instance.RemoveListener<LevelEvent>(OnLevelComplete);
                }
            }
        }
	}
}
