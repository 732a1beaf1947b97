/*
 * Wraps one pooled GameObject with its transform and cached components, plus the in-use and
 * sent-to-pool flags that the PoolingManager reads and writes. Activate claims and places the
 * item. ReturnToPool hands it back to the manager at most once per activation. The manager raises
 * ReturnedToPool through FireReturnEvent after the object is deactivated and reparented.
 */
using UnityEngine;

public class PooledItem<T> where T : Component
{
    public event System.EventHandler<System.EventArgs> ReturnedToPool;

    protected bool                  _inUse;

    protected T                     _myComponent;
    protected SpriteRenderer        _mySpriteRenderer;
    protected Animator              _myAnimator;
    protected TrailRenderer         _myTrailRenderer;

    protected GameObject            _myObject;
    protected Transform             _myTransform;

    protected bool                  _sentToPool;

    public bool InUse
	{
        get { return _inUse; }
		set { _inUse = value; }
    }

    public T MyComponent
    {
        get { return _myComponent; }
        set { _myComponent = value; }
    }

    public SpriteRenderer MySpriteRenderer
    {
        get { return _mySpriteRenderer; }
        set { _mySpriteRenderer = value; }
    }

    public Animator MyAnimator
    {
        get { return _myAnimator; }
        set { _myAnimator = value; }
    }

    public TrailRenderer MyTrailRenderer
    {
        get { return _myTrailRenderer; }
        set { _myTrailRenderer = value; }
    }

    public GameObject MyObject
	{
        get { return _myObject; }
		set { _myObject = value; }
	    }
    
    public Transform MyTransform
	{
		get { return _myTransform; }
		set { _myTransform = value; }
	}

	#region - Game Interface -

    public virtual void Activate(Vector3 position, Quaternion rotation)
    {
        _inUse = true;

        // The object is activated before it is moved, so its components' OnEnable runs while the
        // transform still holds its previous position.
        _myObject.SetActive(true);

        _myTransform.position = position;
        _myTransform.rotation = rotation;

        _sentToPool = false;
    }

    public virtual void ReturnToPool(float delay = 0.0f)
    {
        // _sentToPool blocks repeat requests, including one made while a delayed return is still
        // pending, until Activate clears it.
        if (!_sentToPool)
        {
            PoolingManager.Instance.ReturnGameObjectToPool<T>(this, delay);
            _sentToPool = true;
        }
    }

    public virtual void FireReturnEvent()
    {
        var handler = ReturnedToPool;

        if (handler != null)
        {
            handler(this, System.EventArgs.Empty);
        }
    }

	#endregion
}
