/*
 * Flies a UI photo in two legs. InitialTween waits for a delay, then moves it to a point above an
 * initial destination while scaling it up to full size and rotating it. FinalTween then waits
 * CenterDelay and moves it to the final destination while shrinking it to zero and rotating it
 * back. At the end it calls the stored callback and destroys the object. FinalTweenToBuildable
 * skips the first leg and flies straight to a buildable marker's place on the canvas.
 */
using System;
using UnityEngine;
using Debug = EvtaTix.Utilities.DebugLog;

public class MapBuildablePhotoTrail : MonoBehaviour
{
    [Header("Initial Tween:")]
    public float InitialDuration = 0.75f;
    public float CenterOffsetY = 0f;
    public float CenterDelay = 1.5f;

    [Header("Final Tween:")]
    public float FinalDuration = 0.75f;

    [Space()]
    private LTBezierPath _path;
    private Vector3 _initialDestination;
    private Vector3 _finalDestination;
    /// <summary>
    /// Called once, when the final leg ends.
    /// </summary>
    private Action _finalCallback;

    private Vector3 _targetScaleUp = new Vector3(1f, 1f, 1f);
    private Vector3 _targetScaleDown = new Vector3(0f, 0f, 0f);

    public void InitialTween(float delay, Vector3 initialDestination, Vector3 finalDestination, Action callback)
    {
        _initialDestination = initialDestination;
        _finalDestination = finalDestination;
        _finalCallback = callback;
        ConstructInitialPath();
        LeanTween.move(gameObject, _path, InitialDuration).setEase(LeanTweenType.linear).setDelay(delay).setOnComplete(FinalTween);
        LeanTween.scale(gameObject, _targetScaleUp, InitialDuration).setEase(LeanTweenType.linear).setDelay(delay);
        // The photo turns by -350 degrees in the first leg, and the final leg turns it by +350.
        LeanTween.rotate(gameObject.transform as RectTransform, -350, InitialDuration).setEase(LeanTweenType.linear).setDelay(delay);
    }

    /// <summary>
    /// Takes the photo straight to the buildable marker's place on the canvas, then calls back.
    /// </summary>
    public void FinalTweenToBuildable(BuildableMarker marker, Action callback)
    {
        // The marker's world position is turned into a canvas position, since the photo moves on
        // the canvas.
        _finalDestination = SingletonGameObject<GameCanvas>.Instance.WorldToCanvasPosition(marker.transform.position);
        _finalCallback = callback;
        FinalTween();
    }

    void ConstructInitialPath()
    {
        // Raises the stopping point by CenterOffsetY; e.g. a destination y of 100 and an offset of
        // 50 give 150.
        _initialDestination.y += CenterOffsetY;
        Vector3 p1 = transform.position;
        Vector3 p2 = _initialDestination;

        _path = new LTBezierPath(new Vector3[] { transform.position, p2, p1, _initialDestination });
    }

    void FinalTween()
    {
        ConstructFinalPath();
       // The final path starts from wherever the photo is now and replaces the first leg's path in
       // _path.
       LeanTween.move(gameObject, _path, FinalDuration).setEase(LeanTweenType.linear).setDelay(CenterDelay).setDestroyOnComplete(true).setOnComplete(FinalTweenComplete);
        LeanTween.scale(gameObject, _targetScaleDown, FinalDuration).setEase(LeanTweenType.linear).setDelay(CenterDelay);
        LeanTween.rotate(gameObject.transform as RectTransform, 350, FinalDuration).setEase(LeanTweenType.linear).setDelay(CenterDelay);
    }

    void ConstructFinalPath()
    {
        Vector3 p1 = transform.position;
        Vector3 p2 = _finalDestination;

        _path = new LTBezierPath(new Vector3[] { transform.position, p2, p1, _finalDestination });
    }

    void FinalTweenComplete()
    {
        _finalCallback();
        DestroyImmediate(gameObject);
    }
}
