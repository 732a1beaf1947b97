using System.Collections;
using UnityEngine;
using EvtaVik.CameraUtil;

public class ArcticBarryQuestCompleteCinematicData : CinematicData
{
	public Transform playerLocator;
	public Transform playerDestination;
	public Transform cameraLocator;
	public string barryPrefabName;
    public string iceblockPrefabName;
	public string barryQuestObjects;
    public GameObject frostCharmPrefab;
    public Transform frostCharmLocator;

    private Animator _barryAnimator;
    private Animator _iceBlock;
	private SplitScreenCharacter _player;
	private GameObject _questObjects;
    private HighlightedMesh _frostCharm;
    private ParticleSystem _frostPFX;
	
    /// <summary>
    /// Sequence compares this counter with 0, 1 and 2, and each continue event adds one. A wait
    /// passes once the count exceeds that step's index. Events that arrive early are still counted,
    /// so a later wait can pass at once.
    /// </summary>
    private int _nextSequenceStep = 0;

	private void Awake()
	{
		// All three lookups run in Awake, so the named objects must already be reachable through
		// MapGeometryManager when this component wakes. The Barry and ice block objects must carry
		// an Animator on their root.
		_barryAnimator = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(barryPrefabName).GetComponent<Animator>();
        _iceBlock = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(iceblockPrefabName).GetComponent<Animator>();
		_questObjects = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(barryQuestObjects);
        // The charm stays visible at its locator until SequencePart0 hides it. Passing true finds
        // the particle system even while it is inactive, which SequencePart1 needs before it
        // activates it.
        _frostCharm = Instantiate(frostCharmPrefab).GetComponent<HighlightedMesh>();
        _frostCharm.transform.position = frostCharmLocator.position;
        _frostCharm.transform.rotation = frostCharmLocator.rotation;
        _frostPFX = _frostCharm.GetComponentInChildren<ParticleSystem>(true);
		
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
		
        // Shown on wake and hidden again near the end of SequencePart2.
        _questObjects.SetActive(true);
	}
	
	private void OnDestroy()
	{
		Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);

		// The actor exists only once SequencePart0 has run, so it is destroyed only when it was
		// created.
		if(_player != null)
		{
			Destroy(_player.gameObject);
		}
	}
	
	private void OnSequenceEvent(SequenceEvent eventMessage)
	{
		if (eventMessage.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC)
		{
			_nextSequenceStep++;
		}
	}
	
	/// <summary>
	/// The pattern repeats at each stage: raise CINEMATIC_PAUSED, then wait for the counter. The
	/// waits pass at counts 1, 2 and 3.
	/// </summary>
	protected override IEnumerator Sequence()
	{
		SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 0);
		
        yield return StartCoroutine(SequencePart0());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 1);

        yield return StartCoroutine(SequencePart1());
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
		yield return new WaitUntil(() => _nextSequenceStep > 2);
		
		yield return StartCoroutine(SequencePart2());
		
		SequenceFinished();
	}

    protected IEnumerator SequencePart0()
    {
        yield return new WaitForSeconds(0.5f);
        _frostCharm.gameObject.SetActive(false);

        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0.75f);
        // The 1s wait outlasts the 0.75s fade to opaque, so the actor spawn and camera cut happen
        // on a black screen.
        yield return new WaitForSeconds(1f);

        _player = Instantiate(SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab()).GetComponent<SplitScreenCharacter>();
        _player.transform.position = playerLocator.position;
        _player.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
        _player.transform.LookAt(_barryAnimator.transform);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.EnableSplitScreenCharacter(false);
        SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cameraLocator, 0f);

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);
    }

    protected IEnumerator SequencePart1()
    {
        _frostCharm.gameObject.SetActive(true);
        // The local offset and angles are set after the attach call, so they apply relative to the
        // parent set by that call.
        _player.AttachWeaponToRightHand(_frostCharm.transform, false);
        _frostCharm.transform.localPosition = new Vector3(0.01f, 0.05f, 0);
        _frostCharm.transform.localEulerAngles = new Vector3(0, 180, 100);
        
        _player.TriggerAnimation("raise_arm");
        _frostPFX.gameObject.SetActive(true);
        _iceBlock.SetTrigger("activate");
        // Emission stops after 2.5s, and only then does Barry's interaction trigger fire.
        yield return new WaitForSeconds(2.5f);
        _frostPFX.Stop();

        _barryAnimator.SetTrigger("INTERACTION_R2");
        _frostCharm.gameObject.SetActive(false);
    }

    protected IEnumerator SequencePart2()
    {
        _barryAnimator.SetTrigger("run");
        // The tween lasts 4s, but only 3s of waits follow in this method. The tween can therefore
        // still be running when SequenceFinished cancels Barry's tweens.
        LeanTween.move(_barryAnimator.gameObject, playerDestination, 4f);
        _barryAnimator.transform.LookAt(playerDestination);
        yield return new WaitForSeconds(1f);
        
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0.75f);
        yield return new WaitForSeconds(1f);
        LeanTween.cancel(_player.gameObject);
        _player.gameObject.SetActive(false);
        // Camera reattachment, character re-enabling and hiding the quest objects all happen while
        // the screen is opaque.
        SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(0f);
        SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.EnableSplitScreenCharacter(true);
        _questObjects.SetActive(false);

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);
        yield return new WaitForSeconds(1f);
    }

    private void SetupPlayerActor()
	{
        _player = Instantiate(SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab()).GetComponent<SplitScreenCharacter>();
        _player.transform.position = playerLocator.position;
        _player.transform.LookAt(_barryAnimator.transform);
	}

	protected void SequenceFinished()
	{
		// Stops any remaining tween on Barry before handing over to the base finish.
		if(_barryAnimator.gameObject != null)
		{
			LeanTween.cancel(_barryAnimator.gameObject);
		}

		base.SequenceFinished();
	}
}
