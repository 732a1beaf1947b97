/*
 * Plays a short hard-mode cinematic. It moves the follow camera to a waypoint, detaches the map
 * character and pauses; after one continue event it plays the character's enter_danger animation
 * and finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiddenGroveHardModeCinematicData : CinematicData
{
    public Transform cameraWaypoint;

    public int markerID;

    private SplitScreenCharacter _character;

    /// <summary>
    /// Counts SEQUENCE_ITEM_CONTINUE_CINEMATIC events; only the first one changes what Sequence
    /// does.
    /// </summary>
    private int _nextSequenceStep;

    private void Awake()
    {
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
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

        SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cameraWaypoint, 1f);

        _character = SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.UnparentCharacter();

        // Signals the pause before waiting, and the gate opens as soon as a single continue event
        // arrives.
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });

        yield return new WaitUntil(() => _nextSequenceStep > 0);

        _character.TriggerAnimation("enter_danger");

        SequenceFinished();
    }
}
