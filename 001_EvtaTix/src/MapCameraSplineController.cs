using System;
using System.Collections;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

/// <summary>
/// Moves the map's camera mover along the camera spline to a marker's SplineDistance: at once
/// (MoveInstantly) or over a time after a delay (MoveByTime), while MoveByType is Auto and taps on
/// markers are ignored. SetIntro puts it on the intro spline and back.
/// </summary>
public class MapCameraSplineController : SplineController
{
    public enum MoveType
    {
        None,
        Auto
    }

    public CurvySpline MainSpline;
    public CurvySpline IntroSpline;

    private Coroutine _move;

    public MoveType MoveByType { get; private set; }

    public void Init()
    {
        Speed = 0f;
        if (MainSpline == null)
        {
            MainSpline = Spline;
        }
    }

    public void SetIntro(bool intro)
    {
        CurvySpline spline = intro ? IntroSpline : MainSpline;
        if (spline != null)
        {
            Spline = spline;
        }
    }

    public void MoveInstantly(MapMarker marker, float offset, Action onComplete = null)
    {
        CancelMove();
        Position = marker.SplineDistance + offset;
        if (onComplete != null)
        {
            onComplete();
        }
    }

    public void MoveByTime(MapMarker marker, float duration, bool moveProgressMarker = false, float delay = 0f, float offset = 0f, Action onComplete = null)
    {
        CancelMove();
        _move = StartCoroutine(MoveRoutine(marker.SplineDistance + offset, duration, delay, onComplete));
    }

    private void CancelMove()
    {
        if (_move != null)
        {
            StopCoroutine(_move);
            _move = null;
        }
        MoveByType = MoveType.None;
    }

    private IEnumerator MoveRoutine(float target, float duration, float delay, Action onComplete)
    {
        MoveByType = MoveType.Auto;
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        float start = Position;
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            Position = Mathf.Lerp(start, target, elapsed / duration);
            yield return null;
        }

        Position = target;
        MoveByType = MoveType.None;
        _move = null;
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
