/*
 * Drives one runner lane in the idle window. It shows the runner's render texture, spawns coins
 * that slide left into the runner and are destroyed on arrival, and sweeps one reusable obstacle
 * across the lane. Init must supply the coin prefab, obstacle prefab, coin speed and texture
 * before coins or obstacles can spawn. Listeners registered in Awake keep the coin speed in step
 * with the background. They also hide the runner while the idle chest needs a reset and spawn
 * coins for events that name this lane's runner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerWindowLaneControl : MonoBehaviour
{
    [SerializeField]
    private RectTransform _coinEndPosition; // center of runner

    [SerializeField]
    private RawImage _runnerImage;

    [Header("Random Reward Obstacle")]
    [SerializeField]
    private RectTransform _obstacleStartPosition;

    [SerializeField]
    private RectTransform _obstacleEndPosition;

    [SerializeField]
    private GameObject _runnerVFX;

    /// <summary>
    /// Horizontal speed in world units per second. Init sets it and background speed-change events
    /// update it; it turns a time into a distance.
    /// </summary>
    private float    _coinTravelSpeed;
    private GameObject _coinPrefab;
    /// <summary>
    /// A single obstacle instance per lane, created inactive in Init and reused for every spawn
    /// event.
    /// </summary>
    private GameObject _obstacleGameObject;

    public string RunnerId { get; private set; }

    public void Init(GameObject coinPrefab, GameObject obstaclePrefab, float coinTravelSpeed, RenderTexture texture)
    {
        _coinPrefab = coinPrefab;
        _coinTravelSpeed = coinTravelSpeed;

        _obstacleGameObject = Instantiate(obstaclePrefab) as GameObject;
        RectTransform obstacleTransform = _obstacleGameObject.GetComponent<RectTransform>();
        obstacleTransform.SetParent(transform);
        obstacleTransform.position = Vector3.zero;
        obstacleTransform.localScale = Vector3.one;
        // Moving it to first sibling draws the obstacle behind the lane's other children.
        obstacleTransform.SetAsFirstSibling();
        _obstacleGameObject.SetActive(false);

        _runnerImage.texture = texture;

        gameObject.SetActive(true);

        UpdateState();
    }

	public void SetRunnerVFX()
	{
		if (_runnerVFX != null)
		{
			_runnerVFX.SetActive(true);
		}
	}

    /// <summary>
    /// A coin spawns only when the runner id changes. Repeated calls with the same id do nothing.
    /// No coin spawns when the time left is not positive or the idle chest is waiting for a reset.
    /// </summary>
    public void SetRunner(string runnerId, float timeLeftToCollectCoin)
    {
        if(runnerId != RunnerId)
        {
            RunnerId = runnerId;

            if (timeLeftToCollectCoin > 0.0f && 
                SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest.NeedsReset == false)
            { 
                SpawnCoin(timeLeftToCollectCoin); 
            }
        }
    }

    private void UpdateState()
    {
        var idleManager = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        if (idleManager != null && idleManager.Ready)
        {
            // The runner image and VFX are shown only while the chest does not need a reset.
            // Nothing changes until the idle manager reports Ready.
            _runnerImage.gameObject.SetActive(idleManager.IdleChest.NeedsReset == false);
            _runnerVFX.SetActive(idleManager.IdleChest.NeedsReset == false);
        }
    }

    private void SpawnCoin(float timeToCollect)
    {
        GameObject temp = Instantiate(_coinPrefab) as GameObject;

        var obstacleCollider = temp.GetComponent<Idle2DCollider>();
        // The collider on the coin is switched on before the coin is placed in the lane.
        obstacleCollider.enabled = true;

        RectTransform t = temp.GetComponent<RectTransform>();
        t.SetParent(transform);
        t.position = Vector3.zero;
        t.localScale = Vector3.one;
        t.SetAsFirstSibling();

        var coin = temp.GetComponent<IdleCoin>();
        coin.Init(IdleCoin.CoinType.LaneSpawned, 1, RunnerId);

        MoveCoin(temp, timeToCollect);
    }

    private void MoveCoin(GameObject coin, float timeToCollect)
    {
        // Cancelling first stops any earlier tween on this object from competing with the new
        // move.
        LeanTween.cancel(coin);
        
        // The coin starts to the right of the runner by speed times time, so it reaches the runner
        // just as the collect time runs out. For example, speed 200 and 1.5 s start it 300 units
        // to the right of the runner centre.
        float distance = _coinTravelSpeed * timeToCollect;

        Vector3 destination = _coinEndPosition.position; 
        destination.x += distance;

        coin.transform.position = destination;

        // Finished coins are destroyed.
        LeanTween.move(coin, _coinEndPosition.position, timeToCollect).setOnComplete(
            ()=> { Destroy(coin); });
    }

    private void HandleSpawnRunnerCoinEvent(IdleCoin.SpawnRunnerCoinEvent e)
    {
        // Coin events are ignored while this lane has no runner id and when they name another
        // runner.
        if(string.IsNullOrEmpty(RunnerId) == false && e.RunnerId == RunnerId)
        {
            SpawnCoin(e.TimeToCollect);
        }
    }

    private void HandleSpeedChangedEvent(ParallaxBackground.SpeedChangedEvent e)
    {
        _coinTravelSpeed = e.Speed;
    }

    private void HandleIdleChestResetPendingEvent(IdleChest.ResetEvent e)
    {
        UpdateState();
    }

    private void HandleSpawnObstacleEvent(IdleRandomRewardControl.SpawnObstacleEvent e)
    {
        // Cancelling restarts the sweep from the start point if an earlier sweep is still running.
        LeanTween.cancel(_obstacleGameObject);

        RectTransform obstacleTransform = _obstacleGameObject.GetComponent<RectTransform>();

        // The travel time makes the obstacle move at the current coin speed. For example, a
        // 600-unit span at speed 200 takes 3 s.
        float timeToSpawn = Mathf.Abs(_obstacleEndPosition.position.x - _obstacleStartPosition.position.x) / _coinTravelSpeed;
      
        _obstacleGameObject.transform.position = _obstacleStartPosition.position;
        _obstacleGameObject.SetActive(true);   

        LeanTween.move(_obstacleGameObject, _obstacleEndPosition.position, timeToSpawn).setOnComplete(
            ()=> { _obstacleGameObject.SetActive(false); });
    }

    private void Awake()
    {
        Events.Instance.AddListener<ParallaxBackground.SpeedChangedEvent>(HandleSpeedChangedEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
        Events.Instance.AddListener<IdleRandomRewardControl.SpawnObstacleEvent>(HandleSpawnObstacleEvent);
        Events.Instance.AddListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<ParallaxBackground.SpeedChangedEvent>(HandleSpeedChangedEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
        Events.Instance.RemoveListener<IdleRandomRewardControl.SpawnObstacleEvent>(HandleSpawnObstacleEvent);
        Events.Instance.RemoveListener<IdleCoin.SpawnRunnerCoinEvent>(HandleSpawnRunnerCoinEvent);
    }
}
