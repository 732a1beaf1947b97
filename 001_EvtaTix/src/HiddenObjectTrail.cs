/*
 * Moves a trail object in a straight, eased line to a destination after a configured delay, then
 * runs the caller's callback; no curve is built for this trail.
 */
using System;
using UnityEngine;
using Debug = EvtaTix.Utilities.DebugLog;

public class HiddenObjectTrail : BezierBaseTrail
{
    [SerializeField] float _tweenDelay;
    [SerializeField] float _tweenDuration;

    public void Init(Vector3 destination, Action onTweenEnds)
    {
        Action onComplete = onTweenEnds;
        _destination = destination;
        ConstructPath();
        LeanTween.move(gameObject, destination, _tweenDuration)
        .setEase(LeanTweenType.easeInOutCubic)
        .setOnComplete(onComplete)
        .setDelay(_tweenDelay);
    }

    protected override void ConstructPath()
    {
    }
}
