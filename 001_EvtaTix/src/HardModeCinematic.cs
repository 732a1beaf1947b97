/*
 * Plays the hard mode intro on the map. It fades the HUD, optionally moves the follow camera to a
 * locator, and places a spawned monkey with an intro animation. It then pauses until a continue
 * event, plays a taunt, reattaches the camera to the spline mover, and finishes. Awake spawns the
 * monkey only when a prefab is assigned, and each part checks its references, so the sequence
 * still runs when the camera locator or the monkey is missing. The parts run in order through
 * nested coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HardModeCinematic : CinematicData
{
    public GameObject demonMonkey;
    public Transform cameraLocator;
    public Transform demonMonkeyLocator;

    private GameObject _demonMonkey;
    private Animator _demonMonkeyAnimator;

    /// <summary>
    /// Count of continue events; only the first one is needed.
    /// </summary>
    private int _nextSequenceStep = 0;

    void Awake()
    {
        if (demonMonkey != null)
        {
            // The instance, not the assigned object, is positioned and animated below.
            _demonMonkey = Instantiate(demonMonkey);
            _demonMonkeyAnimator = _demonMonkey.GetComponentInChildren<Animator>();
        }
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
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut(null);
        
        yield return StartCoroutine(SequencePart0());
        
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(()=>_nextSequenceStep > 0);
        
        yield return StartCoroutine(SequencePart1());
        
        SequenceFinished();
    }

    protected IEnumerator SequencePart0()
    {
        if (cameraLocator != null)
        {
            SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cameraLocator, 2f);
            yield return new WaitForSeconds(1f);
        }
        if (_demonMonkey != null)
        {
            // demonMonkeyLocator is read without a check, so it must be set whenever demonMonkey
            // is.
            _demonMonkey.transform.position = demonMonkeyLocator.position;
            _demonMonkey.transform.rotation = demonMonkeyLocator.rotation;
            // Sets a fixed scale of 1.25 on each axis, overriding whatever scale the instance had.
            _demonMonkey.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            _demonMonkeyAnimator.SetTrigger("intro_hard_cinematic");
            yield return new WaitForEndOfFrame();
            // The culling mode switches to AlwaysAnimate one frame after the trigger is set.
            _demonMonkeyAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }
        yield return new WaitForSeconds(1.5f);
    }

    protected IEnumerator SequencePart1()
    {
        if (_demonMonkeyAnimator != null)
        {
            _demonMonkeyAnimator.SetTrigger("world_taunt");
        }
        yield return new WaitForSeconds(1f);
        if (cameraLocator != null)
        {
            // Reattaching depends on cameraLocator because the camera was moved away only when
            // that locator was set.
            SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(2f);
        }
        yield return new WaitForSeconds(2f);
    }
}
