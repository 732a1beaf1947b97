/*
 * Pool entry for particle prefabs that spawns PooledParticleItem wrappers carrying auto-cleanup
 * settings and can compute how long the prefab's emitters run.
 */
using UnityEngine;

[System.Serializable]
public class PooledParticle : PooledObject
{
	#region - DataReferences -

	[SerializeField]
    private bool    _autoCleanup;
	[SerializeField]
    private float   _totalLifeTime;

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

    public override PooledItem<Component> Spawn(Transform parent)
    {
        PooledItem<Component> temp = base.Spawn(parent);

        // Copies the base item's object, transform, in-use flag and MyComponent into a particle
        // item so PoolingManager can cast the result; the manager overwrites the TotalLifeTime set
        // here with CalculateLifeTime after spawning.
        PooledParticleItem result = new PooledParticleItem();
        result.MyObject = temp.MyObject;
        result.MyTransform = temp.MyTransform;
        result.InUse = temp.InUse;
        result.MyComponent = temp.MyComponent;

        result.TotalLifeTime = _totalLifeTime;
        result.AutoCleanup = _autoCleanup;

        return result;
    }
    
    public float CalculateLifeTime()
    {
        float totalLifeTime = 0.0f;

        //get max lifetime from particles
        ParticleSystem[] emitters = _thisGameObject.GetComponentsInChildren<ParticleSystem>(true);

        // Takes the longest startLifetime plus duration over all emitters, inactive ones included:
        // emitters of (1, 2) and (2, 2.5) give 4.5, and no emitters give 0.
        for (int i = 0; i < emitters.Length; i++)
        {
            float lifeTime = emitters[i].startLifetime + emitters[i].duration; 

            if (lifeTime > totalLifeTime)
            {
                totalLifeTime = lifeTime;
            }
        }

        return totalLifeTime;
    }

    #endregion
}
