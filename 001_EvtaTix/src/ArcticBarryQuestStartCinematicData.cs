/*
 * Pans the follow camera to a locator over two seconds and holds it there. After one continue
 * sequence event it returns the camera to the camera mover over two seconds, then finishes.
 */
using System.Collections;
using UnityEngine;
using EvtaVik.CameraUtil;

public class ArcticBarryQuestStartCinematicData : CinematicData
{
	[SerializeField] private Transform cameraLocator;
	private int _nextSequenceStep = 0;

	private void Awake()
	{
		Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
	}
	
	private void OnDestroy()
	{
		Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
	}
	
	private void OnSequenceEvent(SequenceEvent eventMessage)
	{
		if (eventMessage.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC)
		{
			_nextSequenceStep++;
		}
	}
	
	protected override IEnumerator Sequence()
	{
		SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();

		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cameraLocator, 2.0f);
        
        yield return new WaitForSeconds(2.0f);

		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		// Only one pause exists here, so the first continue event counted since Awake releases it.
		yield return new WaitUntil(() => _nextSequenceStep > 0);
		
        SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(2.0f);
        
        yield return new WaitForSeconds(2.0f);

		SequenceFinished();
	}
}
