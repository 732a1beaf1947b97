/*
 * Drives one animated coin in idle mode; Init takes a CoinType and count that choose its
 * behaviour. Player-spawned coins play their entry animation and raise a DooberEvent at once, and
 * offline coins do the same after a hidden random delay and a second animation. Lane-spawned coins
 * enable their collider, subscribe to global events, react to a DooberEvent only when it names
 * them, and destroy themselves when the map panel leaves index 1 or another runner is selected.
 * OnDestroy removes those same listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IdleCoin : MonoBehaviour
{
	public enum CoinType
	{
		None,
		LaneSpawned,
		PlayerSpawned,
		Offline
	}
	
	public class SpawnRunnerCoinEvent : GameEvent
	{
		public string RunnerId { get; set; }
		public float TimeToCollect { get; set; }
	}
	public class SpawnPlayerCoinEvent : GameEvent{ public int Count { get; set; }}
	public class SpawnOfflineCoinsEvent : GameEvent{ public int Count { get; set; }}
	
	public class CollectedEvent : GameEvent
	{
		public CoinType Type { get; set; }
		
		public int Count { get; set; }
	}
	
	public class DooberEvent : GameEvent
	{
		public IdleCoin Coin { get; set; }
	}
	
	public CoinType Type { get; private set; }
	public int Count { get; private set; }
	public float TravelTime { get; private set; }
	public float StartDelay { get; private set; }
	public float EndRotation { get { return _coinEndRotation; } }
	
	[SerializeField]
	private float _coinTravelTimeMin = 0.3f;
	[SerializeField]
	private float _coinTravelTimeMax = 0.7f;
	[SerializeField]
	private float _coinEndRotation;
	[SerializeField]
	private Animator _controller;
	[SerializeField]
	private Image _coinImage;
	
	/// <summary>
	/// Trigger names are hashed once per instance so SetTrigger takes an int instead of a string.
	/// </summary>
	private readonly int COIN_IN = Animator.StringToHash( "CoinIn" );
	private readonly int COIN_COLLECTED_IN = Animator.StringToHash( "CoinCollected_In" );

	[SerializeField]
	private float _offlineCoinInDelayMin;
	[SerializeField]
	private float _offlineCoinInDelayMax;
	[Header("Offline VFX Config")]
	[SerializeField]
	private float _offlineCoinsTravelDelayMax = 0.5f;
	[SerializeField]
	private float _offlineDooberDelay;

	private string _runnerId = string.Empty;

	public void Init(CoinType type, int cointCount, string runnerId = "")
	{
		Type = type;
		Count = cointCount;
		// Only offline coins get a start delay, picked between 0 and the configured maximum so a
		// batch does not move in step.
		StartDelay = Type == CoinType.Offline ? Random.Range(0, _offlineCoinsTravelDelayMax) : 0;
		TravelTime = Random.Range(_coinTravelTimeMin, _coinTravelTimeMax);

		var idleCollider = GetComponent<Idle2DCollider>();
		// The collider is enabled only for lane-spawned coins; other types are never hit-tested.
		idleCollider.enabled = Type == CoinType.LaneSpawned;

		if (Type == CoinType.LaneSpawned)
		{
			_runnerId = runnerId;

			// These subscriptions are made only for lane-spawned coins, matching the type check in
			// OnDestroy that removes them.
			Events.Instance.AddListener<DooberEvent>(HandleDooberEvent, false);
			Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent, false);
			Events.Instance.AddListener<IdleRunnerControl.SelectEvent>(HandleRunnerSelectEvent, false);
		}
		else if (Type == CoinType.PlayerSpawned)
		{
			_controller.SetTrigger( COIN_IN );
			Events.Instance.Raise(new DooberEvent() { Coin = this });
		}
		else if (Type == CoinType.Offline)
		{
			StartCoroutine(DelayedOfflineCoinCoroutine());
		}
	}

	private IEnumerator DelayedOfflineCoinCoroutine()
	{
		// Without an image reference the coroutine does nothing, so the coin is never shown and no
		// DooberEvent is raised for it.
		if (_coinImage != null)
		{
			_coinImage.enabled = false;
			float delay = Random.Range(_offlineCoinInDelayMin, _offlineCoinInDelayMax);
			yield return new WaitForSeconds(delay);
			_coinImage.enabled = true;
			
			_controller.SetTrigger(COIN_COLLECTED_IN);
			yield return new WaitForSeconds(_offlineDooberDelay);
			
			Events.Instance.Raise(new DooberEvent() { Coin = this });
		}
	}

	private void HandleDooberEvent(DooberEvent e)
	{
		if (e.Coin == this)
		{
			_controller.SetTrigger( COIN_IN );
		}
	}

	private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
	{
		if (e.PanelIndex != 1)
		{
			Destroy(gameObject);
		}
	}

	private void HandleRunnerSelectEvent(IdleRunnerControl.SelectEvent e)
	{
		// A coin with no runner id survives any runner selection; one tied to a runner is
		// destroyed when a different runner is selected.
		if (!string.IsNullOrEmpty(_runnerId) && e.RunnerId != _runnerId)
		{
			Destroy(gameObject);
		}
	}

	private void OnDestroy()
	{
		if (Type == CoinType.LaneSpawned)
		{
			Events.Instance.RemoveListener<DooberEvent>(HandleDooberEvent);
			Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
			Events.Instance.RemoveListener<IdleRunnerControl.SelectEvent>(HandleRunnerSelectEvent);
		}
	}
}
