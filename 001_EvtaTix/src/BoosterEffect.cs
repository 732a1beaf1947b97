/*
 * Fires an animator trigger when initialised. It then waits for animation events to call
 * OnAnimationEnd or OnAnimationEvent, which run the callbacks stored by Init. The end event also
 * returns this object to the pool with no delay.
 */
using UnityEngine;

public class BoosterEffect : MonoBehaviour
{
    // Fields...
    [SerializeField]
    protected Animator _animator;
    [SerializeField]
    protected string _animationTriggerName;
    protected System.Action _onComplete;
    protected System.Action _onCustomEvent;
    
    // Methods...
    public virtual void Init( System.Action onComplete = null,  System.Action onCustomEvent = null)
    {
        this._onComplete = onComplete;
        this._onCustomEvent = onCustomEvent;
        if(this._animator != null)
        {
            this._animator.SetTrigger(name:  this._animationTriggerName);
        }
    }
    public void OnAnimationEnd()
    {
        if(null != this._onComplete)
        {
            this._onComplete();
        }
        
        // The completion callback has already run by this point, so it runs before the object is
        // handed back to the pool.
        SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(obj:  base.gameObject, delay:  0f);
    }
    public void OnAnimationEvent()
    {
        if(null == this._onCustomEvent)
        {
            return;
        }
        
        this._onCustomEvent();
    }

}
