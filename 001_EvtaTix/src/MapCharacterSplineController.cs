/*
 * Moves the selected map character along a Curvy spline between level markers, drives its run
 * animations and steers a companion that follows it. Requests arrive as events: OnRunToMarker
 * rejects moves it does not allow, then MoveByTime sets a new target distance and a running speed,
 * and the spline controller advances. When a control-point callback reaches the target,
 * EndMoveByTime snaps the position, stops the run and fires the pending completion callback once.
 * _targetDistance is shared state, so each move starts from the previous target. The intro and
 * exit sequences swap in a different spline to follow.
 */
using System;
using DG.Tweening;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using EvtaTix.ScriptableObjects;
using EvtaTix.Utilities;
using UnityEngine;

public class MapCharacterSplineController : SplineController
{
    /// <summary>
    /// Distance the current move started from, copied from the previous _targetDistance in
    /// MoveByTime.
    /// </summary>
    private float _startDistance;
    /// <summary>
    /// Distance along the spline where the current move ends. EndMoveByTime snaps Position here and
    /// EndMoveControlPoint compares control points against it. In the end sequence it holds the
    /// exit spline's length.
    /// </summary>
    private float _targetDistance;
    private GameObject CurrentProgressMarker;
    public float MarkerOffset;
    public Transform MoverTrans;
    private SplitScreenCharacter _character;

    /// <summary>
    /// Speed given to the controller when any run starts, and the divisor in GetDurationToMarker.
    /// </summary>
    private float _runSpeed = 8;

    public CurvySpline MainSpline;

    public MapSplineAnimationController splineAnimator;

    private MapCompanionSplineController _companionController;

    public int CurrentMarkerID { get; private set; }
    /// <summary>
    /// Completion callback for the running move. EndMoveByTime invokes it and then clears it, so it
    /// runs at most once per move.
    /// </summary>
    private System.Action OnMoveComplete;

    private void Awake()
    {
        // Listener registration and character spawning are skipped when not in play mode.
        if (Application.isPlaying)
        {
            Events.Instance.AddListener<RunToLevelMarkerEvent>(OnRunToMarker);
            Events.Instance.AddListener<RunToLevelMarkerInstantlyEvent>(OnRunToMarkerInstantly);
            Events.Instance.AddListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);
            Setup();
        }
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<RunToLevelMarkerEvent>(OnRunToMarker);
        Events.Instance.RemoveListener<RunToLevelMarkerInstantlyEvent>(OnRunToMarkerInstantly);
        Events.Instance.RemoveListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);
    }

    /// <summary>
    /// The old instance is destroyed first, so Setup does not leave two characters under this
    /// transform.
    /// </summary>
    private void OnNewCharacterSelected(NewCharacterConfirmedEvent ev)
    {
        if (_character != null)
            Destroy(_character.gameObject);

        Setup();
    }

    public void Setup()
    {
        int highestUnlockedRegion = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestUnlockedRegionId();
        int currentRegion = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
        // A character is created only when the current region is the highest unlocked one or is a
        // ladder event. Otherwise none is created and the controller moves with no visible
        // character.
        if (highestUnlockedRegion == currentRegion || SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent)
        {
            GameObject selectedCharacter = SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab();
            if (selectedCharacter == null)
            {
                DebugLog.LogError("Failed to get map character prefab.");
                return;
            }

            // Spawned at this controller and parented to it so it rides the spline movement. Zero
            // local rotation lets it face the way GetRotation turns this object.
            GameObject go = Instantiate(selectedCharacter, transform.position, Quaternion.identity) as GameObject;
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one * 1.25f;
            go.transform.localEulerAngles = Vector3.zero;

            _character = go.GetComponent<SplitScreenCharacter>();
            _character.EnableAccessories();

            _companionController = SingletonGameObject<MapGeometryManager>.Instance.CompanionMover;

            // Tells listeners that a character now rides this controller.
            Events.Instance.Raise(new NewCharacterOnSplineController());
        }
    }

    /// <summary>
    /// Keeps only the yaw of the spline orientation, so the character turns along the path but
    /// never pitches or rolls. For example, a base rotation of (20, 90, 5) becomes (0, 90, 0).
    /// </summary>
    protected override Quaternion GetRotation(Vector3 tangent, Vector3 up, bool damp = true)
    {
        Quaternion q = base.GetRotation(tangent, up, damp);
        q.eulerAngles = new Vector3(0, q.eulerAngles.y, 0);
        return q;
    }
    
    /// <summary>
    /// Checks a requested run before starting it: same-marker requests, backward moves by display
    /// number and moves the dependency rules forbid are rejected. It then swaps the marker
    /// colliders, blocks input and starts the run. When the move completes, input is unblocked and
    /// CharacterReachedMarker is raised.
    /// </summary>
    private void OnRunToMarker(RunToLevelMarkerEvent ev)
    {
        RegionMarkerData newMarkerData = SingletonGameObject<MapController>.Instance.MapRegionData.GetRegionMarkerData(ev.Marker.MarkerId);

        // Marker IDs above 500 count as intro markers. For these the check uses the current
        // marker's dependency rather than the target's.
        bool isCurrentMarkerInIntro = CurrentMarkerID > 500;
        if (!isCurrentMarkerInIntro)
        {
            // if dependent level isn't target location, return
            if (newMarkerData.DependsOnMarkerId < CurrentMarkerID)
            {
                // For example, at marker 12 a target depending on marker 10 is ignored, while one
                // depending on 12 or higher passes.
                return;
            }
        }
        else
        {
            RegionMarkerData currentMarkerData = SingletonGameObject<MapController>.Instance.MapRegionData.GetRegionMarkerData(CurrentMarkerID);
            int currentDependency = currentMarkerData.DependsOnMarkerId;

            // In the intro case the target must lie past the current marker's dependency. With a
            // current dependency of 3, markers 3 and below are ignored.
            if (newMarkerData.MarkerId <= currentDependency)
            {
                return;
            }
        }

        if (newMarkerData.MarkerId == CurrentMarkerID)
        {
            return;
        }

        //Can't Move backwards - regions are not linear
        RegionData data = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(
            SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
        LevelMarkerData newMarker = newMarkerData as LevelMarkerData;
        LevelMarkerData currentMarker = data.GetRegionMarkerData(CurrentMarkerID) as LevelMarkerData;
        // The display-number check applies only when both markers are level markers. Other marker
        // types skip it.
        if (newMarker != null && currentMarker != null && newMarker.DisplayNumber < currentMarker.DisplayNumber)
        {
            return;
        }

        // Shrinks the collider on the marker being left and expands it on the destination.
        MapMarker currentMarkerTrigger = SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(CurrentMarkerID);
        currentMarkerTrigger.SetColliderExpandedState(false);

        MapMarker newTrigger = SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(newMarkerData.MarkerId);
        newTrigger.SetColliderExpandedState(true);

        // CurrentMarkerID changes before the move starts, so a second request during the run is
        // checked against the destination.
        CurrentMarkerID = ev.Marker.MarkerId;
        Events.Instance.Raise(new CharacterToBeginMoveByTime { finishedMapMarkerId = currentMarkerTrigger.MarkerId });

        float moveDuration = 1.45f;

        // Input stays blocked for the whole run. The completion callback below is what unblocks
        // it.
        SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);
        MoveByTime(ev.Marker, moveDuration, false, .25f, 0, () =>
        {
            SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
            Events.Instance.Raise(new CharacterReachedMarker(ev.Marker));
        });
    }

    private void TriggerCharacterStopRunning()
    {
        if (_character != null)
            _character.StopLevelMarkerRun();
    }


    public void OnRunToMarkerInstantly(RunToLevelMarkerInstantlyEvent ev)
    {
        // Places the controller at the marker's SplineDistance plus offset. EndMoveByTime then
        // snaps Position to _targetDistance, so the character ends at CharacterSplineDistance plus
        // offset. For example, with 30 and 32 and an offset of 0 it rests at 32.
        Position = ev.Marker.SplineDistance + ev.Offset;
        InitialPosition = ev.Marker.SplineDistance + ev.Offset;
        _targetDistance = ev.Marker.CharacterSplineDistance + ev.Offset;
        Position = ev.Marker.SplineDistance + ev.Offset;

       CurrentMarkerID = ev.Marker.MarkerId;

        // Also runs and clears any pending callback from an interrupted move.
        // CharacterAtEndMoveByTime is raised only when the event asks for it and a character
        // exists.
        EndMoveByTime(ev.SendCharacterOnMarkerEvent);

        MapMarker mapMarker = SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(CurrentMarkerID);
        mapMarker.SetColliderExpandedState(true);

        if(splineAnimator != null)
            splineAnimator.Refresh(); //hack to fix slight error where character moves before animation has started

        // The companion gets the same fraction (TF) of its own spline, not the same distance.
        if (_companionController != null)
            _companionController.MoveInstantly(Spline.DistanceToTF(Position));
    }

    public void SetInitialPositionToCurrent()
    {
        InitialPosition = Position;
    }

    public void SetMoverDistance(float distance)
    {
        Position = distance;
    }

    /// <summary>
    /// Finishes a move in this order: an optional arrival event, the pending callback once, a stop
    /// of the run animation if moving, then zero speed and a snap to the target so the next move
    /// starts from there.
    /// </summary>
    public void EndMoveByTime(bool sendEvent = false)
    {
        if (sendEvent && _character != null)
        {
            Events.Instance.Raise(new CharacterAtEndMoveByTime
            {
                mapMarkerId = CurrentMarkerID
            });
        }

        if (OnMoveComplete != null)
        {
            OnMoveComplete();
            OnMoveComplete = null;
        }

        // Checked before Speed is zeroed, so the stop animation fires only when a move was
        // running.
        if (Speed > 0)
            TriggerCharacterStopRunning();

        Speed = 0;
        Position = _targetDistance;
        SetInitialPositionToCurrent();
    }

    /// <summary>
    /// Estimates travel time from the marker's SplineDistance to the last target at _runSpeed. For
    /// example, 40 units apart gives 40 / 8 = 5. Because of the absolute value, direction does not
    /// matter.
    /// </summary>
    public float GetDurationToMarker(MapMarker marker)
    {
        float distance = Mathf.Abs(marker.SplineDistance - _targetDistance);
        return distance / _runSpeed;
    }

    /// <summary>
    /// Starts a speed-driven run to the marker's CharacterSplineDistance plus offset. The run ends
    /// when EndMoveControlPoint sees a control point at or past the target.
    /// </summary>
    public void MoveByTime(MapMarker marker, float duration = 1, bool moveProgressMarker = false, float delay = .5f, float offset = 0, System.Action onCompleteCallback = null)
    {
        // The previous callback is dropped without being invoked before the new one is attached,
        // so only the latest caller is notified.
        OnMoveComplete = null;
        CancelMove();

        _startDistance = _targetDistance;
        _targetDistance = marker.CharacterSplineDistance + offset;
        if(Mathf.Abs(_targetDistance - _startDistance) < 2)
            duration = 0;

        if (moveProgressMarker)
        {
            Vector3 markerPosition = MoverTrans.transform.position;
            markerPosition.y += MarkerOffset;
        }


        OnMoveComplete += onCompleteCallback;
        Speed = _runSpeed;

        if (_character != null)
            _character.StartLevelMarkerRun();

        // The companion heads toward the same target, given as a TF of the character's spline.
        if (_companionController != null)
            _companionController.MoveToNextWaypoint(Spline.DistanceToTF(_targetDistance));
    }
    
    public void CancelMove()
    {
        // Cancels LeanTween tweens on this object and calls their completion handlers.
        LeanTween.cancel(gameObject, true);
    }


    /// <summary>
    /// Control-point callback. A point within 0.5 of the target, or past it, ends the move; for
    /// example, a target of 100 and a point at 99.6 give 0.4. Earlier points may trigger a
    /// character animation, an environment animation and a speed change.
    /// </summary>
    public void EndMoveControlPoint(CurvySplineMoveEventArgs e)
    {
        if (_targetDistance - e.ControlPoint.Distance <= .5f)
        {
            EndMoveByTime(true);

            Events.Instance.Raise(new CharacterAtEndMoveControlPoint
            {
                mapMarkerId = CurrentMarkerID
            });
        }
        else if (splineAnimator != null && splineAnimator.CheckControlPoint(e.ControlPoint))
        {
            string triggerName = splineAnimator.GetAnimationTrigger(e.ControlPoint);
            if (_character != null)
                _character.TriggerAnimation(triggerName);

            splineAnimator.TriggerEnvironmentAnimation(e.ControlPoint);

            // Speed changes build up over successive control points, because each one adds to the
            // current value. EndMoveByTime resets the speed to 0.
            Speed += splineAnimator.GetControlPointSpeed(e.ControlPoint);
        }
    }

    /// <summary>
    /// Only switches the spline. StartIntroSequence starts the run.
    /// </summary>
    public void InitializeIntroSequence(CurvySpline introSpline)
    {
        if (introSpline == null)
        {
            Debug.LogError("Missing Intro Spline");
            return;
        }

        Spline = introSpline;
    }

    public void StartIntroSequence()
    {
        Speed = _runSpeed;

        if (_character != null)
            _character.StartLevelMarkerRun();
    }



    /// <summary>
    /// Restarts from the exit spline's start with the target set to its full length, so the move
    /// ends when the last control point is reached.
    /// </summary>
    public void InitializeEndSequence(CurvySpline exitSpline)
    {
        if (exitSpline == null)
        {
            Debug.LogError("Missing Exit Spline");
            return;
        }

        Spline = exitSpline;

        SetMoverDistance(0);
        Speed = _runSpeed;
        _targetDistance = exitSpline.Length;

        if (_character != null)
            _character.StartLevelMarkerRun();
    }

    /// <summary>
    /// Moves the character under the geometry manager while keeping its world pose, so it stops
    /// following this controller. _character must be set, or this throws.
    /// </summary>
    public SplitScreenCharacter UnparentCharacter()
    {
        _character.transform.SetParent(SingletonGameObject<MapGeometryManager>.Instance.transform, true);
        return _character;
    }

    public void EnableSplitScreenCharacter(bool enable)
    {
        if(_character != null)
            _character.gameObject.SetActive(enable);
    }

    public SkinnedMeshRenderer GetCharacterRenderer()
    {
        if (_character != null)
            return _character.GetRenderer();

        return null;
    }

    /// <summary>
    /// Unity's null comparison also treats a destroyed character as absent.
    /// </summary>
    public bool CharacterOnSpline()
    {
        return _character != null;
    }
}
