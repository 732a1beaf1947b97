/*
 * Plays a four-part bridge cinematic on the overworld map. A counter that
 * SEQUENCE_ITEM_CONTINUE_CINEMATIC events advance gates each part. Awake finds the bridge
 * animator, the guy animator and the particle system by name through MapGeometryManager, then
 * subscribes to sequence events. Sequence fades the HUD and waits for the first continue; after
 * each of the first three parts it raises SEQUENCE_ITEM_CINEMATIC_PAUSED and waits for the next
 * continue. Part 0 unparents the map character into _character, which later parts animate and
 * tween. Completion is reported from the last tween's callback, not from the end of Sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using EvtaTix.Utilities;

public class HiddenGroveBridgeIntro : CinematicData
{
    public Camera cinematicCamera;

    public string bridgeAnimatorName;
    public string guyAnimatorName;

    public string bridgePFXName;

    public Transform[] characterWaypoints;
    public Transform[] cameraWaypoint;

    private SplitScreenCharacter _character;
    private Animator _bridgeAnimator;
    private Animator _guyAnimator;

    private ParticleSystem _bridgePFX;

    private FollowCamera _followCamera;

    /// <summary>
    /// Counts continue events received, and Sequence's gates compare it against 0 to 3. Events that
    /// arrive while a part is still running are kept, so the next gate opens as soon as that part
    /// ends.
    /// </summary>
    private int _nextSequenceStep;

    private void Awake()
    {
        _bridgeAnimator = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(bridgeAnimatorName).GetComponent<Animator>();
        _guyAnimator = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(guyAnimatorName).GetComponent<Animator>();

        _bridgePFX = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(bridgePFXName).GetComponent<ParticleSystem>();

        _followCamera = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera;

        _nextSequenceStep = 0;

        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);

        // Puts the guy into his cinematic state from the start; SequencePart3 sets the flag back
        // to false when the run-off begins.
        _guyAnimator.SetBool("isInCinematic", true);
        _bridgeAnimator.gameObject.SetActive(true);
    }

    private void OnDestroy()
    {
        // Unsubscribes the handler added in Awake so events are no longer delivered to this
        // destroyed component.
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
        // Hide HUD
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();

        // Example: one continue makes the counter 1, so this gate opens; part 1 then needs a
        // second continue to raise it to 2.
        yield return new WaitUntil(() => _nextSequenceStep > 0);

        // Character runs in on overworld map
        yield return StartCoroutine(SequencePart0());
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 1);

        // Animate bridge and guy
        yield return StartCoroutine(SequencePart1());
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 2);

        // Character jumps over bridge
        yield return StartCoroutine(SequencePart2());

        // Character lands and runs on
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 3);
        yield return StartCoroutine(SequencePart3());
    }

    protected IEnumerator SequencePart0()
    {
        // Play animation
        _guyAnimator.SetTrigger("wave");

        // Detaches the map character and keeps it for parts 1 to 3, which all use _character, so
        // this part must run first.
        _character = SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.UnparentCharacter();

        FollowCamera camera = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera;
        camera.MoveCamera(cameraWaypoint[0], 2f);
        _character.StartLevelMarkerRun();

        // The 1.5 s run ends within the 2 s wait below, so the level-marker run animation is
        // stopped before this part returns.
        LeanTween.move(_character.gameObject, characterWaypoints[0].position, 1.5f).setEase(LeanTweenType.easeInSine).setOnComplete(() =>
        {
            _character.StopLevelMarkerRun();
        });

        yield return new WaitForSeconds(2f);
    }

    private IEnumerator SequencePart1()
    {
        _bridgeAnimator.SetTrigger("ready");
        _bridgePFX.Play();

        _guyAnimator.SetTrigger("fall");

        yield return new WaitForSeconds(1f);

        _character.TriggerAnimation("enter_danger");

        yield return new WaitForSeconds(1.5f);
    }

    private IEnumerator SequencePart2()
    {
        LeanTween.move(_character.gameObject, characterWaypoints[1].position, 1.25f);
        _character.TriggerAnimation("run");

        // Lets the frame finish between the run trigger and the bridge and leap triggers.
        yield return new WaitForEndOfFrame();

        _bridgeAnimator.SetTrigger("activate");

        _character.TriggerAnimation("R1_bridge_leap");
        _followCamera.MoveCamera(cameraWaypoint[1], 2f);

        // The dangle_break trigger fires 3 s after the leap, by which time the 2 s camera move has
        // ended.
        yield return new WaitForSeconds(3f);

        _guyAnimator.SetTrigger("dangle_break");
    }

    private IEnumerator SequencePart3()
    {
        // Snaps the camera mover to marker 7, the same id later sent in CharacterAtEndMoveByTime.
        // The follow camera is then handed back to the mover over 2 s.
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(7), 0f);
        _character.TriggerAnimation("R1_exit_squat");

        yield return new WaitForSeconds(1.45f);

        // The tween's completion callback finishes the cinematic, not the end of this coroutine,
        // which returns right after starting the tween.
        LeanTween.move(_character.gameObject, characterWaypoints[2].position, 1.25f).setEase(LeanTweenType.easeInSine).setOnComplete(OnRunCharacterComplete);
        _character.transform.LookAt(characterWaypoints[2]);

        _followCamera.AttachToCameraMover(2f);

        _guyAnimator.SetBool("isInCinematic", false);
    }

    private void OnRunCharacterComplete()
    {
        // Finishes the cinematic and stops the run animation. It then sends the character on to
        // the highest unlocked marker that is not yet complete, read from the current region's
        // saved progress.
        SequenceFinished();
        _character.StopLevelMarkerRun();
        RegionMarkerData data = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestIncompleteUnlockedMarker();
        MapMarker mapMarkerGO = SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(data.MarkerId);
        Events.Instance.Raise(new RunToLevelMarkerInstantlyEvent(mapMarkerGO, 0f));
        Events.Instance.Raise(new CharacterAtEndMoveByTime { mapMarkerId = 7 });
    }
}
