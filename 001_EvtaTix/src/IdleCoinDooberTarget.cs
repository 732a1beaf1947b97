/*
 * Flies each idle coin along a curved path to an on-screen target when a coin doober event
 * arrives. It then raises a collected event with the coin's type and count and destroys the coin.
 */
using System;
using UnityEngine;

public class IdleCoinDooberTarget : MonoBehaviour
{
    [SerializeField]
    private RectTransform _coinTarget;
    [SerializeField, Range(0, 1)]
    private float _pathMidPointXOffset = 0.5f;
    [SerializeField, Range(-10, 10)]
    private float _pathMidPointYOffset = 0.5f;
    [SerializeField, Range(0, 1)]
    private float _endScaleFactor = 0.7f;

    private void HandleIdleCoinDooberEvent(IdleCoin.DooberEvent e)
    {
        MoveCoinToTarget(e.Coin, () =>
        {
            // Raise an event so that other others can react when our coind dooberget finishes
            // Pass it along the data we were given
            Events.Instance.Raise(new IdleCoin.CollectedEvent() { Type = e.Coin.Type, Count = e.Coin.Count });
            Destroy(e.Coin.gameObject);

        });
    }

    private void MoveCoinToTarget(IdleCoin coin, Action onCompleted)
    {
        // Cancelling tweens already on the coin keeps them from fighting the new path.
        LeanTween.cancel(coin.gameObject);

        Vector3 startPos = coin.transform.position;
        Vector3 endPos = _coinTarget.position;
        // The midpoint lies _pathMidPointXOffset of the way from start to end and is then pushed
        // along world X by _pathMidPointYOffset. For a start of (0,0,0), an end of (10,0,0) and
        // the defaults 0.5 and 0.5, it lands at (5.5,0,0).
        Vector3 pathMidPoint = Vector3.Lerp(startPos, endPos, _pathMidPointXOffset);
        pathMidPoint += Vector3.right * _pathMidPointYOffset;

        // Gives a little pause at the beginning
        LTSpline ltSpline = new LTSpline(new Vector3[] { startPos, startPos, pathMidPoint, endPos, endPos });

        // After the coin's start delay, the move, scale and rotation tweens share TravelTime and
        // so finish together, and only the move runs onCompleted.
        LeanTween.delayedCall(coin.StartDelay, () =>
        {
            LeanTween.move(coin.gameObject, ltSpline, coin.TravelTime).setOnComplete(onCompleted);
            LeanTween.scale(coin.gameObject, coin.transform.localScale * _endScaleFactor, coin.TravelTime);
            LeanTween.rotateZ(coin.gameObject, coin.EndRotation, coin.TravelTime);

        });
    }

    private void Awake()
    {
        Events.Instance.AddListener<IdleCoin.DooberEvent>(HandleIdleCoinDooberEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleCoin.DooberEvent>(HandleIdleCoinDooberEvent);
    }
}
