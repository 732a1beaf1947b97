/*
 * Spawns coin objects under a shared parent when this UI area is tapped and when offline coins are
 * announced. A tap, when the idle mode manager allows it, converts the screen point to a point
 * local to this rect. It then raises a player-coin event with a count of one, spawns one coin
 * there and raises a Clicked event. An offline-coin event starts a delayed coroutine that scatters
 * a capped number of coins over the lower part of the rect and splits the total count between
 * them. Enabled is set to false while the idle chest needs a reset, checked on Start and on each
 * chest reset event.
 */
#region

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

#endregion

public class IdleCoinSpawnerControl : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private GameObject _coinPrefab;
    [SerializeField] private Transform _coinParent;
    
    /// <summary>
    /// Holds each coin this component spawns, from taps and offline bursts alike.
    /// </summary>
    private List<GameObject> _coins;
    
    /// <summary>
    /// Taken from the object named GameCanvasCamera in Awake and left null if none is found; it is
    /// passed to the screen-to-local conversion.
    /// </summary>
    private Camera _camera;
    private RectTransform _rectTransform;
    /// <summary>
    /// Assigned in Start, not Awake, so OnPointerDown depends on Start having run.
    /// </summary>
    private IdleModeManager _idleMode;
    /// <summary>
    /// One Clicked instance is reused for every tap instead of allocating one per event.
    /// </summary>
    private Clicked clickedEvt = new Clicked();
    
    /// <summary>
    /// The burst waits the delay before spawning, spawns at most _offlineCoinsToSpawn coins, and
    /// leaves the margin fractions of the rect's width and height outside the scatter area.
    /// </summary>
    [Header("Offline Coin VFX")]
    [SerializeField] private float _offlineCoinsSpawnDelay = 0.25f;
    [SerializeField] private int _offlineCoinsToSpawn = 15;
    [SerializeField] private float _xMargin = 0.4f;
    [SerializeField] private float _yMargin = 0.2f;
    
    public void OnPointerDown(PointerEventData eventData)
    {
        if (_idleMode.CanSpawnTappedCoins)
        {
            Vector2 localPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_rectTransform, eventData.position, _camera, out localPosition);
            // The same count goes to the spawn event and to the coin, so one tap gives one coin
            // worth one.
            var count = 1;

            Events.Instance.Raise<IdleCoin.SpawnPlayerCoinEvent>(new IdleCoin.SpawnPlayerCoinEvent() { Count = count });
            SpawnCoinAtPosition(IdleCoin.CoinType.PlayerSpawned, count, localPosition);
            Events.Instance.Raise<Clicked>(clickedEvt); 
        }
    }

    private void SpawnCoinAtPosition(IdleCoin.CoinType type, int cointCount, Vector2 localPosition)
    {
        var coin = Instantiate(_coinPrefab);
        var rectTransform = coin.GetComponent<RectTransform>();
        rectTransform.SetParent(_coinParent);
        // The world position is zeroed first, and the local position set next is the one that
        // stands, in _coinParent's space.
        rectTransform.position = Vector3.zero;
        rectTransform.localPosition = localPosition;
        rectTransform.localRotation = Quaternion.identity;
        rectTransform.localScale = Vector3.one;

        _coins.Add(coin);
        IdleCoin idleCoin = coin.GetComponent<IdleCoin>();
        // The coin receives its type, the amount it stands for and an empty string.
        idleCoin.Init(type, cointCount, string.Empty);
    }
    
    private void UpdateState()
    {
        var idleModeManager = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        if (idleModeManager != null && idleModeManager.Ready)
        {
            // Enabled changes only when the manager exists and is ready; otherwise it keeps its
            // current value.
            enabled = !idleModeManager.IdleChest.NeedsReset;
        }
    }
    
    private void HandleIdleChestResetPendingEvent(IdleChest.ResetEvent e)
    {
        UpdateState();
    }

    private void HandleSpawnOfflineCoinsEvent(IdleCoin.SpawnOfflineCoinsEvent e)
    {
        StartCoroutine(SpawnOfflineCoinsCoroutine(e.Count));
    }
    
    private IEnumerator SpawnOfflineCoinsCoroutine(int count)
    {
        yield return new WaitForSeconds(_offlineCoinsSpawnDelay);
        
        // A count of zero or less spawns nothing, which also keeps spawnCount from being zero in
        // the division below.
        if (count > 0)
        {
            float width = _rectTransform.rect.width * (1f - _xMargin);
            float height = _rectTransform.rect.height * (1f - _yMargin);;
            int spawnCount =  Mathf.Min(count, _offlineCoinsToSpawn);
            // With count 40 and cap 15, spawnCount is 15 and each coin is worth ceil(40/15) = 3,
            // so the coins total 45. With count 7, there are 7 coins worth 1 each.
            int cointCount = Mathf.CeilToInt((float)count / spawnCount);

            for (int i = 0; i < spawnCount; i++)
            {
                // With a rect 800 wide and _xMargin 0.4, width is 480 and x falls in -240..240. Y
                // runs from -height/2 to 0, so coins land at or below the rect's pivot.
                var localPosition = new Vector2(Random.Range(-width * 0.5f, width * 0.5f), Random.Range(-height * 0.5f, 0));
                SpawnCoinAtPosition(IdleCoin.CoinType.Offline, cointCount, localPosition);
            }
        }
    }

    // Mono Functions
    private void Awake()
    {
        GameObject gameCanvasCamera = GameObject.Find("GameCanvasCamera");
        if(gameCanvasCamera != null)
        {
            _camera = gameCanvasCamera.GetComponent<Camera>();
        }
        
        _rectTransform = GetComponent<RectTransform>();
        
        _coins = new List<GameObject>();
        // Listeners are added in Awake and removed in OnDestroy.
        Events.Instance.AddListener<IdleCoin.SpawnOfflineCoinsEvent>(HandleSpawnOfflineCoinsEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }

    private void Start()
    {
        _idleMode = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        UpdateState();
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleCoin.SpawnOfflineCoinsEvent>(HandleSpawnOfflineCoinsEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }
}

/// <summary>
/// Carries no data; raised once per accepted tap.
/// </summary>
public class Clicked : GameEvent {
}
