/*
 * Moves a trail object in two curved legs, from its current position to a center point and then,
 * after an optional pause, on to a destination, and finally runs the caller's callback. Init
 * stores the targets, builds both paths, and starts the first leg; the second leg is chained from
 * the first leg's completion.
 */
using System;
using UnityEngine;
using System.Collections;
using Debug = EvtaTix.Utilities.DebugLog;

public class CollectibleTrail : BezierBaseTrail
{
    [SerializeField] float _centerDelay;
    [SerializeField] float _scaleUpDuration;
    [SerializeField] float _scaleDownDuration;

    LTBezierPath _path1;
    LTBezierPath _path2;
    Vector3 _center;
    Action _onComplete;

    public void Init(Vector3 destination, Vector3 center, Action onTweenEnds)
    {
        _destination = destination;
        _center = center;
        _onComplete = onTweenEnds;
        ConstructPath();
        LeanTween.move(gameObject, _path1, _scaleUpDuration)
        .setEase(LeanTweenType.easeOutSine)
        .setOnComplete(OnFirstPathEnds);
    }

    /// <summary>
    /// Each leg uses control points 2 units away from its ends; e.g. a start at (0,0) and a center
    /// at (5,5) give control points (2,0) and (5,3) for the first leg.
    /// </summary>
    protected override void ConstructPath()
    {
        float distOffset = 2.0f;

        // Initial to Center
        Vector3 point2 = transform.position + new Vector3(distOffset, 0f);
        Vector3 point3 = _center + new Vector3(0f, -distOffset);
        _path1 = new LTBezierPath(new Vector3[] { transform.position, point3, point2, _center });

        // Center to Final
        point2 = _center + new Vector3(0f, distOffset);
        point3 = _destination + new Vector3(-distOffset, 0f);
        _path2 = new LTBezierPath(new Vector3[] { _center, point3, point2, _destination });
    }

    void OnFirstPathEnds()
    {
        StartCoroutine(StartSecondPathAfterWait());
    }

    /// <summary>
    /// The pause at the center is skipped when _centerDelay is zero or negative.
    /// </summary>
    IEnumerator StartSecondPathAfterWait()
    {
        if (_centerDelay > 0)
        {
            yield return new WaitForSeconds(_centerDelay);
        }
        LeanTween.move(gameObject, _path2, _scaleDownDuration)
            .setEase(LeanTweenType.easeOutSine)
            .setOnComplete(_onComplete);
    }
}
