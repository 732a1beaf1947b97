/*
 * Turns a vertical drag into an animator trigger and reacts to page-flip events broadcast through
 * Events.Instance. OnBeginDrag records where the pointer started. OnEndDrag compares the end
 * height with it and calls OnScrollUp or OnScrollDown, which fire the FlipUp or FlipDown trigger.
 * While enabled, the tab routes PageUp and PageDown events to two virtual hooks that do nothing
 * here.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class FlippableTab : InteractableUIElement, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    /// <summary>
    /// Member names double as animator trigger names through ToString, so renaming one changes
    /// which trigger fires.
    /// </summary>
    protected enum FlipAnimationState
    {
        FlipUp,
        FlipDown
    }
    [SerializeField]
    protected Animator _animator;

    /// <summary>
    /// Screen position written by OnBeginDrag and read by OnEndDrag.
    /// </summary>
    protected Vector2 _initialPosition;

    private void OnEnable()
    {
        Events.Instance.AddListener<PageFilpAnimationEvent>(OnFilpAnimation);
    }

    private void OnDisable()
    {
        Events.Instance.RemoveListener<PageFilpAnimationEvent>(OnFilpAnimation);
    }
    public virtual void OnEndDrag(PointerEventData eventData)
    {
        // Only y is compared: a start at y 100 and an end at 160 flips up, and an equal y does
        // nothing.
        if (eventData.position.y > _initialPosition.y)
        {
            OnScrollUp();
        }
        else if (eventData.position.y < _initialPosition.y)
        {
            OnScrollDown();
        }
    }
    public virtual void OnDrag(PointerEventData eventData)
    {
    }
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        _initialPosition = eventData.position;
    }
    protected virtual void OnScrollUp()
    {
        if (null == _animator)
        {
            return;
        }

        _animator.SetTrigger(FlipAnimationState.FlipUp.ToString());
    }

    protected virtual void OnScrollDown()
    {
        if (null == _animator)
        {
            return;
        }

        _animator.SetTrigger(FlipAnimationState.FlipDown.ToString());
    }

    private void OnFilpAnimation(PageFilpAnimationEvent evt)
    {
        if (evt.EventType == PageFilpAnimationEvent.Type.PageUp)
        {
            OnFlipUpToMiddle();
        }
        else if (evt.EventType == PageFilpAnimationEvent.Type.PageDown)
        {
            OnFlipDownToMiddle();
        }
    }

    public virtual void OnFlipUpToMiddle()
    {
    }
    public virtual void OnFlipDownToMiddle()
    {
    }
}
