/*
 * Previews a map marker. After a continue event it flies the spline camera to the target marker,
 * switches on that marker's buildable camera shortly before arrival, holds there, and then flies
 * back to a return marker. It then waits for a second continue event before finishing. Awake
 * resolves the target marker by id and picks the return marker from the current region: the
 * highest incomplete unlocked marker or the highest completed level, depending on
 * returnToNextUnlockedMarker. Each pause raises a cinematic-paused event and then waits on the
 * shared step counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class BuildablePreviewCinematicData : CinematicData
{
    public int targetMarkerID;
    public float timeToTarget;
    public float delayAtTarget;
    public bool returnToNextUnlockedMarker;

    private MapCameraSplineController _cameraMover;
    private MapMarker _targetMarker;

    private RegionMarkerData _currentMarker;
    
    /// <summary>
    /// Number of continue events seen; the first wait needs at least 1 and the second needs at
    /// least 2.
    /// </summary>
    private int _nextSequenceStep = 0;

    void Awake()
    {
        _cameraMover = SingletonGameObject<MapGeometryManager>.Instance.CameraMover;
        _targetMarker = SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[targetMarkerID];
        if (returnToNextUnlockedMarker)
        {
            _currentMarker = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestIncompleteUnlockedMarker();
        }
        else
        {
            _currentMarker = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestCompletedLevel();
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
        // The return marker is looked up when the sequence starts, using the marker chosen in
        // Awake.
        MapMarker returnMarker = SingletonGameObject<MapGeometryManager>.Instance.MapMarkersById[_currentMarker.MarkerId];
        
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut(null);
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(()=>_nextSequenceStep > 0);
        
        _cameraMover.MoveByTime(_targetMarker, timeToTarget, false, 0.5f, 0f, null);
        // Activates the target camera one second before the move ends; for example, with
        // timeToTarget 3 it switches on after 2 seconds.
        yield return new WaitForSeconds(timeToTarget-1);
        SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(targetMarkerID, true);
        yield return new WaitForSeconds(delayAtTarget);
        _cameraMover.MoveByTime(returnMarker, timeToTarget, false, 0.5f, 0f, null);
        // The buildable camera is switched off as the return flight begins, not after it ends.
        SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(targetMarkerID, false);
        yield return new WaitForSeconds(timeToTarget);
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        // The counter is cumulative, so a second continue event received at any earlier point also
        // satisfies this wait at once.
        yield return new WaitUntil(()=>_nextSequenceStep > 1);
        SequenceFinished();
    }
}
