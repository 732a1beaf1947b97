/*
 * Serializable pool entry pairing a prefab with how many copies to preallocate. Spawn instantiates
 * the prefab, parents it, deactivates it and wraps it in a PooledItem whose component references
 * SetupComponents fills. Removing "(Clone)" keeps the instance name equal to the prefab name that
 * PoolingManager uses as the pool key, so "Spark(Clone)" becomes "Spark".
 */
using UnityEngine;

[System.Serializable]
public class PooledObject
{
	#region - DataReferences -

	[SerializeField]
    protected GameObject		_thisGameObject; // referenced object
	[SerializeField]
    private int                 _preAlloc;		// amount to use / preallocate


	public GameObject ThisGameObject
	{
        get { return _thisGameObject; }
		set { _thisGameObject = value; }
	}

    /// <summary>
    /// PoolingManager raises values below 1 to 1 when it preallocates.
    /// </summary>
    public int PreAllocate
    {
        get { return _preAlloc; }
        set { _preAlloc = value; }
    }

	#endregion

    #region - GameInterface -

    public virtual PooledItem<Component> Spawn(Transform parent)
    {	
        //create a new instance
        GameObject temp = MonoBehaviour.Instantiate(_thisGameObject, Vector3.zero, Quaternion.identity) as GameObject;

        //remove (clone) suffix
        temp.name = temp.name.Replace("(Clone)" , string.Empty);

        //some setup
        temp.transform.SetParent(parent);

        PooledItem<Component> result = new PooledItem<Component>();
        result.MyObject = temp;
        result.MyTransform = temp.transform;
        // Deactivation follows instantiation, so if the prefab is active its Awake and OnEnable
        // already ran once at spawn.
        result.MyObject.SetActive(false);
        result.InUse = false;

        SetupComponents(result, temp);

        return result;
    }

    private void SetupComponents(PooledItem<Component> result, GameObject obj)
    {
        //setup object components
        Component[] comps = obj.GetComponents<Component>();

        if(comps != null && comps.Length > 0)
        {
            for(int i = 0; i < comps.Length; i++)
            {
                // Any MonoBehaviour subclass matches here, and with several the last in
                // GetComponents order becomes MyComponent; the other branches use exact type
                // equality, so subclasses of those types are not picked up.
                if(typeof(MonoBehaviour).IsAssignableFrom(comps[i].GetType()))
                {
                    result.MyComponent = comps[i];
                }
                else if (comps[i].GetType() == typeof(SpriteRenderer))
                {
                    result.MySpriteRenderer = comps[i] as SpriteRenderer;
                }
                else if (comps[i].GetType() == typeof(TrailRenderer))
                {
                    result.MyTrailRenderer = comps[i] as TrailRenderer;
                }
                else if (comps[i].GetType() == typeof(Animator))
                {
                    result.MyAnimator = comps[i] as Animator;
                }
            }
        }
    }

    #endregion
}
