/*
 * Pooled particle wrapper that can schedule its own return on activation and routes every return
 * through the manager's particle path.
 */
using UnityEngine;

public class PooledParticleItem : PooledItem<Component>
{
	#region - DataReferences -

	protected bool  _autoCleanup;
    protected float _totalLifeTime;

    public bool AutoCleanup
    {
        get { return _autoCleanup; }
        set { _autoCleanup = value; }
    }

    public float TotalLifeTime
    {
        get { return _totalLifeTime; }
        set { _totalLifeTime = value; }
    }

	#endregion

	#region - Game Interface -

    public override void Activate(Vector3 position, Quaternion rotation)
    {
        base.Activate(position, rotation);

        // With auto-cleanup, a TotalLifeTime of 4.5 returns the item 4.5 seconds after activation;
        // because this sets _sentToPool at once, manual ReturnToPool calls are ignored until then.
        if (_autoCleanup)
        {
            ReturnToPool(_totalLifeTime);
        }
    }

    public override void ReturnToPool(float delay = 0.0f)
    {
        if (!_sentToPool)
        {
            PoolingManager.Instance.ReturnParticleToPool(this, delay);
            _sentToPool = true;
        }
    }

	#endregion

}
