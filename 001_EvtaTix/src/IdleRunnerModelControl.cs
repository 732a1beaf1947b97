/*
 * Animates a runner model. Run starts the run animation at a given speed, an obstacle collision
 * plays a jump that carries the model forward and back, and a coin collision raises a DooberEvent
 * for that coin. _startPosition links the jump to the panel handler, which cancels a jump and
 * snaps the model back when the panel changes away from index 1.
 */
using System;
using UnityEngine;

public class IdleRunnerModelControl : MonoBehaviour
{
    [SerializeField]
    private Animator _controller;
    [SerializeField]
    private string _runTrigger = "run";

    [SerializeField]
    private string _runSpeedParameter = "run_speed";

    [SerializeField]
    private string _jumpTrigger = "jump";
    [SerializeField]
    private float _jumpTime = 1;
    [SerializeField]
    private float _jumpDistance = 1;

    private Vector3 _startPosition = Vector3.zero;

    public void Run(float multiplier = 1)
    {
        _controller.SetTrigger(_runTrigger);
        _controller.SetFloat(_runSpeedParameter, multiplier);
    }

    private void HandleIdle2DColliderEnterEvent(Idle2DCollider.EnterEvent e)
    {
        if (e.Type == Idle2DCollider.ColliderType.Obstacle)
        {
            //Play jumping animation
            _controller.SetTrigger(_jumpTrigger);

            // Saved so each jump is measured from where it began and the panel handler can put the
            // model back.
            _startPosition = transform.position;
            
            //Jump forward
            LeanTween.value(gameObject, 0, Mathf.PI, _jumpTime).setOnUpdate(delegate (float v)
            {
                // sin over 0 to π rises from 0 to 1 and falls back, so the model is _jumpDistance
                // ahead at the midpoint and back at its start when the tween ends.
                float t = Mathf.Clamp(Mathf.Sin(v), 0, 1);
                transform.position = _startPosition + Vector3.right * _jumpDistance * t;
            });

        }
        else if (e.Type == Idle2DCollider.ColliderType.Coin)
        {
            IdleCoin coin = e.GameObject.GetComponent<IdleCoin>();
            Events.Instance.Raise(new IdleCoin.DooberEvent()
            {
                Coin = coin
            });
        }
    }

    private void HandleMapHudPanelChangedEvent(MapHudPanelChangedEvent e)
    {
        // Any panel other than index 1 stops this object's tweens and, only if one was running,
        // puts the model back at _startPosition, so an idle model is left where it is.
        if (e.PanelIndex != 1)
        {
            //Stop any running tweens & reset model
            if (LeanTween.isTweening(gameObject))
            {
                LeanTween.cancel(gameObject);
                transform.position = _startPosition;
            }
        }
    }
    
    private void Awake()
    {
        Events.Instance.AddListener<Idle2DCollider.EnterEvent>(HandleIdle2DColliderEnterEvent);
        Events.Instance.AddListener<MapHudPanelChangedEvent>(HandleMapHudPanelChangedEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<Idle2DCollider.EnterEvent>(HandleIdle2DColliderEnterEvent);
        Events.Instance.RemoveListener<MapHudPanelChangedEvent>(HandleMapHudPanelChangedEvent);
    }
}
