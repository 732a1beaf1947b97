/*
 * Plays the hard-mode intro with the demon monkey and ice block in three parts separated by two
 * pauses. Awake finds both animators and the charm effect object by name and subscribes. Sequence
 * idles the monkey and moves the camera over three seconds, then pauses. It plays the struggle,
 * charm effect and taunt, pauses again, and reattaches the camera before finishing.
 */
using System.Collections;
using UnityEngine;
using EvtaVik.CameraUtil;

public class ArcticHardModeCinematicData : CinematicData
{
	public string demonMonkeyPrefabName;
	public string iceblockPrefabName;
	public string charmPFXName;
	public Transform CameraLocator;
	
	private Animator _demonMonkeyAnimator;
	private Animator _iceblockAnimator;
	private GameObject _charmPFX;
	/// <summary>
	/// Serialized, so a nonzero starting value set in the Inspector would count as continue events
	/// already received.
	/// </summary>
	[SerializeField] private int _nextSequenceStep = 0;
	
	private void Awake()
	{
		// The monkey's Animator may sit on a child object; the ice block's must be on its root.
		_demonMonkeyAnimator = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(demonMonkeyPrefabName).GetComponentInChildren<Animator>();
		_iceblockAnimator =  SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(iceblockPrefabName).GetComponent<Animator>();
		_charmPFX = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(charmPFXName);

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
		yield return StartCoroutine(SequencePart0());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 0);

		yield return StartCoroutine(SequencePart1());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 1);

		yield return StartCoroutine(SequencePart2());
		SequenceFinished();
	}
	
    protected IEnumerator SequencePart0() {
        _demonMonkeyAnimator.SetTrigger("r2_idle");
        yield return new WaitForSeconds(1f);
		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(CameraLocator, 3);
		// This 3s wait matches the camera move's duration.
		yield return new WaitForSeconds(3);
	}

	/// <summary>
	/// Timeline: struggle at 0s, then charm effect and ice block at 1s, idleground at 1.5s, taunt
	/// one frame-end later, and a 2s hold for about 3.5s in total.
	/// </summary>
	protected IEnumerator SequencePart1()
	{
		_demonMonkeyAnimator.SetTrigger("r2_struggle");

		yield return new WaitForSeconds(1f);

		_charmPFX.SetActive(true);
		_iceblockAnimator.SetTrigger("activate");
		
		yield return new WaitForSeconds(.5f);

		_demonMonkeyAnimator.SetTrigger("idleground");
		
		yield return new WaitForEndOfFrame();

		_demonMonkeyAnimator.SetTrigger("world_taunt");
		yield return new WaitForSeconds(2f);
	}

	protected IEnumerator SequencePart2()
	{
		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(1.5f);
		// Nothing waits for the 1.5s reattach, so SequenceFinished runs while the camera is still
		// moving.
		yield break;
	}
}
