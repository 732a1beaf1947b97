using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using EvtaTix.Utilities;

/// <summary>
/// Pools GameObjects and particle effects keyed by prefab name. Init must run before any Get call,
/// because it builds the dictionaries.
/// </summary>
public class PoolingManager : SingletonGameObject<PoolingManager>
{
	#region - Data References -

	[HideInInspector]
	public List<GameObject>						InsertedGameObjects;		// used to store arrayelements content for later retrieval
	[HideInInspector]
	public List<PooledObject>					GameObjectList;				// array of gameobjects to pool

	[HideInInspector]
	public List<GameObject>						InsertedParticleObjects;	// used to store arrayelements content for later retrieval
	[HideInInspector]
	public List<PooledParticle>					ParticleList;				// array of particles to pool

	private Transform 							_activeHolder;				// holding transform for items we are going to use
	private Transform 							_inActiveHolder;			// holding transform for unused items in our pool

	private Dictionary<string, PooledObject>	_gameObjectDict;			// GameObject data dictionary
	private Dictionary<string, PooledParticle>	_particleDict;				// particle data dictionary

	private Dictionary<string , List<PooledItem<Component>>>	_pooledGameObjects;		// pooled gameobjects
	private Dictionary<string , List<PooledParticleItem>>		_pooledParticles;		// pooled particles

	private int 								_minimumPoolAmount = 1;		// at minimum we want 1 to be pooled
	private int 								_totalCounter;				// used to track the amount of pooled particle effects
	/// <summary>
	/// Applies to particle instances only. Once the count reaches this limit, an existing particle
	/// is destroyed before a new one is made.
	/// </summary>
	private int 								_totalHardLimit = 500;		// will dynamically destroy entries in pool when exceeded

	#endregion

    public int TotalHardLimit
    {
        get { return _totalHardLimit; }
        set { _totalHardLimit = value; }
    }

	#region - Setup -

	private void Awake()
	{
		//setup holders
		_activeHolder = new GameObject("Active").transform;
		_activeHolder.SetParent(transform);
		_inActiveHolder = new GameObject("InActive").transform;
		_inActiveHolder.SetParent(transform);
		
		//reset counter
		_totalCounter = 0;
	}

	public void Init()
	{
		SetupPools();
    }

	#endregion

    #region - Game Interface -

	/// <summary>
	/// Looks up GameObject pools first, so a name found in both pools always resolves to the
	/// GameObject. Returns null when the name is in neither pool.
	/// </summary>
	public PooledItem<Component> GetObjectFromPool(string theName , Vector3 position = new Vector3() , Quaternion rotation = new Quaternion())
	{
		//get gameobjects
		if( _pooledGameObjects.ContainsKey( theName ) )
		{
            return GetGameObjectFromPool(theName, position, rotation);
		}
		else if(_pooledParticles.ContainsKey(theName))						//get particles
		{
			return GetParticleFromPool(theName , position , rotation);
		}

		DebugLog.LogError("Requested item - " + theName + " could not be found...");

		return null;
	}

	/// <summary>
	/// True when a GameObject or particle pool holds items of this name.
	/// </summary>
	public bool ContainsObject(string theName)
	{
		return _pooledGameObjects.ContainsKey(theName) || _pooledParticles.ContainsKey(theName);
	}

	public void ReturnObjectToPool(GameObject obj, float delay = 0.0f)
	{
		// Matches on obj.name, which works only because Spawn strips the "(Clone)" suffix.
		// Renaming a pooled object breaks its return.
		if( _pooledGameObjects.ContainsKey(obj.name))
		{
			for( int i = 0; i < _pooledGameObjects[obj.name].Count; i++ )			{
				if( _pooledGameObjects[obj.name][i].MyObject != null )
				{
					if( _pooledGameObjects[obj.name][i].MyObject == obj )
					{
                        // Goes through the item so that its sent-to-pool guard prevents a double
                        // return.
                        _pooledGameObjects[obj.name][i].ReturnToPool(delay);
						break;
					}
				}
			}
		}
		else
		{
			DebugLog.LogWarning("Attempting to return object to the pool that doesn't exist in the pool.. - " + obj.name );
		}
	}

    /// <summary>
    /// A delay greater than 0 defers the return to a coroutine. Zero or a negative value returns it
    /// immediately.
    /// </summary>
    public void ReturnGameObjectToPool<T>(PooledItem<T> item, float delay = 0.0f) where T : Component
    {
        if (item != null)
        {
            if (delay > 0.0f)
            {
                StartCoroutine(ReturnGameObjectRoutine<T>(item, delay));
            }
            else
            {

                //deactivate
                item.MyObject.SetActive(false);

                //set back to inactive tree
                item.MyTransform.SetParent(_inActiveHolder);

                //fire return event
                item.FireReturnEvent();
                
                //mark as not being used
                item.InUse = false;
            }
        }
        else
        {
            DebugLog.LogWarning("Attempted to return null GameObject to pool...");
        }
    }

    /// <summary>
    /// Despite its name, requiresSpawn is true when a free item was reused. A new item is spawned
    /// only when it stays false.
    /// </summary>
    private PooledItem<Component> GetGameObjectFromPool(string ID, Vector3 position, Quaternion rotation)
    {
        PooledItem<Component> result = null;
		
		bool requiresSpawn = false;
        
        //its valid to search the list
        if(_pooledGameObjects.ContainsKey(ID))
        {
            //search list
            for (int i = 0; i < _pooledGameObjects[ID].Count; i++)
            {
                //item must NOT be in use
                if (_pooledGameObjects[ID][i].InUse == false)
                {
                    result = _pooledGameObjects[ID][i];
                    result.Activate(position, rotation);

                    result.MyTransform.SetParent(_activeHolder);
                    
					requiresSpawn = true;
                    break;
                }
            }
        }
        else
        {
            DebugLog.LogError("Requested object - " + ID + " doesn't have a pool");
			// Setting this true here means nothing is spawned for an unknown ID, so the method
			// returns null.
			requiresSpawn = true;
        }

        if(!requiresSpawn)
        {
            //add one
            result = AddToGameObjectPool(ID, true, position, rotation);
        }

        return result;
    }

    private PooledItem<Component> AddToGameObjectPool(string ID, bool activate, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion())
    {
        PooledItem<Component> newItem = null;

        //get new object
        if(_gameObjectDict[ID] != null && _gameObjectDict[ID].ThisGameObject != null)
        {
            //spawn new version
            newItem = _gameObjectDict[ID].Spawn(_inActiveHolder);

            //add to list
            if (!_pooledGameObjects.ContainsKey(ID))
            {
                _pooledGameObjects[ID] = new List<PooledItem<Component>>();
            }

            _pooledGameObjects[ID].Add(newItem);

            if (activate)
            {
                //activate
                newItem.Activate(position, rotation);

                //put into active tree
                newItem.MyTransform.SetParent(_activeHolder);
            }
        }

        return newItem;
    }

    private IEnumerator ReturnGameObjectRoutine<T>(PooledItem<T> item, float delay) where T : Component
    {
        // The item may have been returned or destroyed during the wait, so both are checked before
        // returning it.
        yield return new WaitForSeconds(delay);

        // InUse false means it was already returned, which avoids a second return event.
        if (item.InUse && item.MyObject != null)
        {
            ReturnGameObjectToPool<T>(item, 0.0f);
        }
    }

    public void ReturnParticleToPool(PooledParticleItem item, float delay = 0.0f)
    {
        if (item != null)
        {
            if (delay > 0.0f)
            {
                StartCoroutine(ReturnParticleRoutine(item, delay));
            }
            else
            {

                //deactivate
                item.MyObject.SetActive(false);

                //set back to inactive tree
                item.MyTransform.SetParent(_inActiveHolder);

                //fire return event
                item.FireReturnEvent();
                
                //mark as not being used
                item.InUse = false;
            }
        }
        else
        {
			DebugLog.LogWarning("Attempted to return null Particle to pool...");
        }
    }

	private PooledParticleItem GetParticleFromPool(string ID , Vector3 position , Quaternion rotation)
	{
        PooledParticleItem result = null;
		
		bool requiresSpawn = false;

        //its valid to search the list
        if(_pooledParticles.ContainsKey(ID))
        {
            //search list
            for (int i = 0; i < _pooledParticles[ID].Count; i++)
            {
                //item must NOT be in use
                if (_pooledParticles[ID][i].InUse == false)
                {
                    result = _pooledParticles[ID][i];
                    result.Activate(position, rotation);

                    result.MyTransform.SetParent(_activeHolder);
                    
					requiresSpawn = true;

                    break;
                }
            }
        }
        else
        {
			DebugLog.LogError("Requested particle - " + ID + " doesn't have a pool" );
			
			requiresSpawn = true;
        }

        if (!requiresSpawn)
		{
            // Keeps the total number of particle instances at or below the limit, for example 500
            // existing instances means one is destroyed and then one is created.
            if (_totalCounter >= _totalHardLimit)
            {
                DestroyNextAvailableParticle();
            }

            //add one
            result = AddToParticlePool(ID, true, position, rotation);
		}
		
		return result;
	}

    private PooledParticleItem AddToParticlePool(string ID, bool activate, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion())
    {
        PooledParticleItem newItem = null;

        //get new object
        if (_particleDict[ID] != null && _particleDict[ID].ThisGameObject != null)
        {
            //spawn new version
            newItem = _particleDict[ID].Spawn(_inActiveHolder) as PooledParticleItem;

            //incriment counter
            _totalCounter++;

            //add to list
            if (!_pooledParticles.ContainsKey(ID))
            {
                _pooledParticles[ID] = new List<PooledParticleItem>();
            }

            _pooledParticles[ID].Add(newItem);

            //set lifetime
            newItem.TotalLifeTime = _particleDict[ID].CalculateLifeTime();

            if (activate)
            {
                //activate
                newItem.Activate(position, rotation);

                //put into active tree
                newItem.MyTransform.SetParent(_activeHolder);
            }
        }

        return newItem;
    }

    private IEnumerator ReturnParticleRoutine(PooledParticleItem item, float delay)
    {
        yield return new WaitForSeconds(delay);

        if (item.InUse && item.MyObject != null)
        {
            ReturnParticleToPool(item, 0.0f);
        }
    }

    /// <summary>
    /// Destroys the first idle particle in dictionary order. If none are idle, it falls back to
    /// element 0 of the last key visited whose list holds an item.
    /// </summary>
    private void DestroyNextAvailableParticle()
    {
        bool didDestroy = false;
        string destroyedKey = string.Empty;

        foreach(var entry in _pooledParticles.Keys)
        {
            for (int i = 0; i < _pooledParticles[entry].Count; i++)
            {
                if (!_pooledParticles[entry][i].InUse)
                {
                    didDestroy = true;

                    Destroy(_pooledParticles[entry][i].MyObject);
                    _pooledParticles[entry].RemoveAt(i);

                    break;
                }
            }

            if (didDestroy)
            {
                break;
            }

            // Recorded only after a key has been searched without success and its list still holds
            // an item, so on fallback it names the last such key visited.
            if (_pooledParticles[entry].Count > 0)
            {
                destroyedKey = entry;
            }
        }

        if (!didDestroy)
        {
            // Returns the item first so that its listeners get the return event before it is
            // destroyed.
            _pooledParticles[destroyedKey][0].ReturnToPool(0.0f);

            Destroy(_pooledParticles[destroyedKey][0].MyObject);
            _pooledParticles[destroyedKey].RemoveAt(0);
        }

        // Decremented in both paths, because each path removes exactly one instance.
        _totalCounter--;
    }

	#endregion

	#region - Initialize -

	/// <summary>
	/// Builds the lookup maps keyed by prefab name and pre-spawns at least one inactive instance
	/// per entry. Two prefabs with the same name make Dictionary.Add throw.
	/// </summary>
	private void SetupPools()
	{
		//create particle and GO dictionaries
		_gameObjectDict = new Dictionary<string, PooledObject>();
		_particleDict = new Dictionary<string, PooledParticle>();
		
		//sort GameObjects into dictionary
		for( int i = 0; i < GameObjectList.Count; i++ )
		{
            if (GameObjectList[i] != null && GameObjectList[i].ThisGameObject != null)
            {
                _gameObjectDict.Add(GameObjectList[i].ThisGameObject.name, GameObjectList[i]);
			}
		}
		
		//sort particles into dictionary 
		for( int i = 0; i < ParticleList.Count; i++ )
		{
            if (ParticleList[i] != null && ParticleList[i].ThisGameObject != null)
            {
                _particleDict.Add(ParticleList[i].ThisGameObject.name, ParticleList[i]);
			}
		}
		
		//create pooled list and pre create
		_pooledGameObjects = new Dictionary<string, List<PooledItem<Component>>>();
		_pooledParticles = new Dictionary<string, List<PooledParticleItem>>();
		
		//setup counter
		_totalCounter = 0;
		
		//pre GameObject
		for( int i = 0; i < GameObjectList.Count; i++ )
		{
            if (GameObjectList[i] != null && GameObjectList[i].ThisGameObject != null)
            {
                int amountToPreAllocate = GameObjectList[i].PreAllocate;

                // A PreAllocate of 0 or less still creates one instance, so the pool exists and
                // can grow later.
                if (amountToPreAllocate < _minimumPoolAmount)
                {
                    amountToPreAllocate = _minimumPoolAmount;
                }

                for (int j = 0; j < amountToPreAllocate; j++)
                {
                    AddToGameObjectPool(GameObjectList[i].ThisGameObject.name, false);
				}
			}
		}
		
		//pre Particles
		for( int i = 0; i < ParticleList.Count; i++ )
		{
            if (ParticleList[i] != null && ParticleList[i].ThisGameObject != null)
            {
                //check for invalid pool amount
                int amountToPreAllocate = ParticleList[i].PreAllocate;

                if (amountToPreAllocate < _minimumPoolAmount)
                {
                    amountToPreAllocate = _minimumPoolAmount;
                }

                for (int j = 0; j < amountToPreAllocate; j++)
                {
                    AddToParticlePool(ParticleList[i].ThisGameObject.name, false);
                }
            }
        }
	}

	#endregion

}
