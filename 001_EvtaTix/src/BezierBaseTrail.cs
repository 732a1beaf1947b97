/*
 * Tweens its game object along a Bezier path that each subclass builds, then hands the object back
 * to the pool. Init stores the destination before calling ConstructPath, so subclasses can read
 * _destination and must fill _path there.
 */
using UnityEngine;
using System;

public abstract class BezierBaseTrail : MonoBehaviour
{
    protected LTBezierPath _path;

    protected Vector3 _destination;

    public virtual void Init(Vector3 destination, float duration, Action onTweenEnds = null)
    {
        // The caller's callback runs first, then the pool return.
        Action onTrailEnds = () =>
        {
            if (onTweenEnds != null)
            {
                onTweenEnds();
            }
            OnReachDestination();
        };

        _destination = destination;

        ConstructPath();

        LeanTween.move(gameObject, _path, duration)
            .setEase(LeanTweenType.easeOutSine)
            .setOnComplete(onTrailEnds);
    }

    protected abstract void ConstructPath();

    protected virtual void OnReachDestination()
    {
        SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(gameObject, 0);
    }
}
