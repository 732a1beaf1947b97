/*
 * Plays a scripted reveal on the map. Once a continue event arrives, the map camera moves to a
 * dedicated view and the hidden monkey and vine animations run. The idol is then swapped and the
 * character is tweened to an end point, after which the sequence reports itself finished and
 * raises a cinematic-ended event. Awake hides the animated pieces by offsetting them and
 * subscribes to sequence events, and OnDestroy unsubscribes. The coroutine and the event handler
 * share only the step counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildableCinematicData : CinematicData
{
    public Animator DemonMonkeyAnimator;
    public Vector3 HideOffset;
    public GameObject DemonMonkeyIdol;
    public Animator DemonMonkeyVine;
    public Camera BuildableCamera;
    public Transform EndPosition;

    public GameObject CharacterMover;
    
    private FollowCamera _mapCamera;

    /// <summary>
    /// Counts the continue events received; the coroutine only checks that it is above zero, so
    /// extra events have no further effect.
    /// </summary>
    private int _nextSequenceStep = 0;

    void Awake()
    {
        _mapCamera = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera;
        // Parking the vine and the monkey at HideOffset keeps them out of place until the sequence
        // sets them back to the local origin.
        DemonMonkeyVine.transform.localPosition = HideOffset;
        DemonMonkeyAnimator.transform.localPosition = HideOffset;
        BuildableCamera.gameObject.SetActive(false);
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent, false);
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
        yield return new WaitUntil(() => _nextSequenceStep > 0);
        
        _mapCamera.MoveCamera(BuildableCamera.transform, 2.5f);
        
        // AlwaysAnimate keeps both animators running regardless of visibility during the
        // cinematic; the monkey is set back to CullCompletely just before finishing.
        DemonMonkeyAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        DemonMonkeyVine.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        DemonMonkeyIdol.SetActive(false);
        DemonMonkeyAnimator.SetTrigger("r1_cinematic");
        DemonMonkeyVine.SetTrigger("r1_cinematic");
        // One frame passes after the triggers are set before the models are moved back from
        // HideOffset.
        yield return new WaitForEndOfFrame();
        DemonMonkeyAnimator.transform.localPosition = Vector3.zero;
        DemonMonkeyVine.transform.localPosition = Vector3.zero;
        yield return new WaitForSeconds(3f);
        DemonMonkeyIdol.SetActive(true);
        Events.Instance.Raise(new GameObjectEnableEvent(false, "Map_Idol"));
        yield return new WaitForSeconds(1.2f);
        LeanTween.move(CharacterMover.gameObject, EndPosition.position, 1.5f);
        DemonMonkeyVine.gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);
        DemonMonkeyAnimator.cullingMode = AnimatorCullingMode.CullCompletely;
        SequenceFinished();
        Events.Instance.Raise(new BuildableCinematicEndedEvent());
    }
}
