/*
 * Starts the rock quest with the companion barking at a snow pile, which then flattens with a snow
 * effect. Awake takes the Animator from the map's companion, finds the pile and effect by name,
 * shows the pile and subscribes. Sequence turns the companion and barks, then pauses. It squashes
 * the pile and seats the companion, pauses again, and finishes.
 */
using System.Collections;
using UnityEngine;
using EvtaVik.CameraUtil;

public class ArcticRockQuestStartCinematicData : CinematicData
{
	public string snowPileName;
	public string snowPFXName;
	public GameObject foxPrefab;
	public Transform foxLocator;
	public Transform foxDestination;
	
	private GameObject _snowPFX;
	private GameObject _snowPile;
	private Animator _foxAnimator;
	private int _nextSequenceStep = 0;

	private void Awake()
	{
		_foxAnimator = SingletonGameObject<MapGeometryManager>.Instance.CompanionMover.companion.GetComponent<Animator>();
		_snowPile = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(snowPileName);
		_snowPFX = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(snowPFXName);
		_snowPile.SetActive(true);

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
		// The pile is activated again here, so it shows even if it was turned off between Awake
		// and the sequence start.
		_snowPile.SetActive(true);
		
		yield return StartCoroutine(SequencePart0());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 0);
		
		yield return StartCoroutine(SequencePart1());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		// The second pause ends the cutscene; no part follows it.
		yield return new WaitUntil(() => _nextSequenceStep > 1);
		
		SequenceFinished();
	}

	private IEnumerator SequencePart0()
	{
		yield return new WaitForSeconds(1.75f);
		// Only the destination's rotation is used: the companion turns to its Euler angles in
		// 0.25s, and the bark fires as the turn begins.
		LeanTween.rotate(_foxAnimator.gameObject, foxDestination.eulerAngles, 0.25f);
		_foxAnimator.SetTrigger("bark");
	}
	
	private IEnumerator SequencePart1()
	{
		// Y scale shrinks to 0.1 over 2.5s, and the matching wait makes the sit trigger fire as
		// the squash ends.
		LeanTween.scaleY(_snowPile, 0.1f, 2.5f);
		_snowPFX.SetActive(true);

		yield return new WaitForSeconds(2.5f);

		_foxAnimator.SetTrigger("sit");
	}
}
