using System;
using UnityEngine;

/// <summary>
/// The map's camera. It follows the camera mover (MapGeometryManager.CameraMover) until a cinematic
/// moves it to a shot (MoveCamera), and goes back to following it with AttachToCameraMover. Each
/// move takes the given seconds (0 snaps) and raises OnActionComplete when it ends.
/// </summary>
public class FollowCamera : MonoBehaviour
{
    public Action OnActionComplete;

    private Transform _target;
    private bool _followMover = true;
    private Vector3 _startPosition;
    private float _duration;
    private float _elapsed;
    private bool _moving;

    public void MoveCamera(Transform target, float duration)
    {
        _followMover = false;
        StartMove(target, duration);
    }

    public void AttachToCameraMover(float duration)
    {
        _followMover = true;
        StartMove(SingletonGameObject<MapGeometryManager>.Instance.CameraMover.transform, duration);
    }

    private void StartMove(Transform target, float duration)
    {
        _target = target;
        _startPosition = transform.position;
        _duration = duration;
        _elapsed = 0f;
        _moving = true;
        if (duration <= 0f)
        {
            EndMove();
        }
    }

    private void LateUpdate()
    {
        if (_moving)
        {
            _elapsed += Time.deltaTime;
            if (_elapsed >= _duration)
            {
                EndMove();
                return;
            }

            float t = _elapsed / _duration;
            transform.position = Vector3.Lerp(_startPosition, _target.position, t);
        }
        else if (_followMover && SingletonGameObject<MapGeometryManager>.Instance.CameraMover != null)
        {
            Transform mover = SingletonGameObject<MapGeometryManager>.Instance.CameraMover.transform;
            transform.position = mover.position;
            transform.rotation = mover.rotation;
        }
    }

    private void EndMove()
    {
        _moving = false;
        if (_target != null)
        {
            transform.position = _target.position;
            transform.rotation = _target.rotation;
        }

        if (OnActionComplete != null)
        {
            OnActionComplete();
        }
    }
}
