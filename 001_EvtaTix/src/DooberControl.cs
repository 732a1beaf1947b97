/*
 * Flies this UI element to a registered destination. After StartDelay it looks up the DooberTarget
 * for its type, reparents itself under that target and tweens to the target's position over
 * TravelTime. When the move finishes it invokes the supplied callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DooberControl : MonoBehaviour
{
    [SerializeField]
    private DooberTarget.DooberType _target;
    [SerializeField]
    private float StartDelay;
    [SerializeField]
    private float TravelTime = 1.0f;
    
    public DooberTarget.DooberType Target
    {
        get
        {
            return _target;
        }
        set
        {
            _target = value;
        }
    }

    public void Doober(Action onCompleted)
    {
        // If no target of this type is registered, nothing is scheduled and onCompleted is never
        // invoked.
        if (DooberTarget.Targets != null && DooberTarget.Targets.ContainsKey(_target))
        {
            LeanTween.delayedCall(StartDelay, () => {
                var dest = DooberTarget.Targets[_target];

                RectTransform originalTransform = this.gameObject.GetComponent<RectTransform>();
                // Passing true keeps the element's world position while reparenting, so the tween
                // starts from where it was on screen.
                originalTransform.SetParent(dest.transform, true);
                originalTransform.localScale = Vector3.one;

                // move it
                LeanTween.move(this.gameObject, dest.transform.position, TravelTime).setOnComplete(onCompleted);
            });
        }
    }
}
