/*
 * Reveals paw prints by sweeping their material's _Cutoff from 1 toward 0 while a soot effect
 * plays. Awake sets every child MeshRenderer's cutoff to 1, activates the prints and subscribes.
 * Sequence waits for a continue event and moves the camera while running the reveal. It then waits
 * for a second continue event and hands the camera back.
 */
using System.Collections;
using UnityEngine;
using EvtaVik.CameraUtil;

public class ArcticPawPrintIntroCinematicData : CinematicData
{
	public Transform cameraLocator;
	public string pawPrintName;
	public string sootPFXName;

	private ParticleSystem _sootPFX;
	private GameObject _pawPrints;
	private MeshRenderer[] _pawPrintRenderers;
	private int _nextSequenceStep = 0;
	
	private void Awake()
	{
		_sootPFX = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(sootPFXName).GetComponent<ParticleSystem>();
		_pawPrints = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(pawPrintName);
		_pawPrintRenderers = _pawPrints.GetComponentsInChildren<MeshRenderer>();
		// Reading render.material gives each renderer its own material instance, so the cutoff
		// changes affect only these prints.
		foreach(Renderer render in _pawPrintRenderers)
		{
			render.material.SetFloat("_Cutoff", 1);
		}
		
		_pawPrints.SetActive(true);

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
		
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 0);

		yield return StartCoroutine(SequencePart0());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 1);

		yield return StartCoroutine(SequencePart1());
		SequenceFinished();
	}
	
	protected IEnumerator SequencePart0()
	{
		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cameraLocator, 2f);
		// The reveal starts 1.5s into the 2s camera move.
		yield return new WaitForSeconds(1.5f);
		
		_sootPFX.Play();
		float cutoff = 1;
		while(cutoff > 0)
		{
			foreach(Renderer render in _pawPrintRenderers)
			{
				render.material.SetFloat("_Cutoff", cutoff);
			}
			
			// The cutoff falls 0.5 per second, so the sweep takes about 2s; at 60 fps it drops
			// roughly 0.0083 per frame over about 120 frames. The value is written before it is
			// decremented, so the last value set is the final positive one.
			cutoff -= Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	protected IEnumerator SequencePart1()
	{
		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(2f);
		yield return new WaitForSeconds(2f);
	}
}
